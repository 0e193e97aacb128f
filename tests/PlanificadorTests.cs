namespace PatrullaAguila.Tests
{
    using System;
    using System.Collections.Generic;
    using Xunit;

    public class PlanificadorTests
    {
        [Fact]
        public void ChangeFromCunyaMovesEachPlaneAtMostOneCellAStepOntoTheTarget()
        {
            Formacio formacions = new Formacio();
            formacions.inicialitzarFormacions("formacions.txt");
            TipusDijkstra[,,] ect = new TipusDijkstra[7, 7, 20];
            Planificador planificador = new Planificador(7, 7, 20, formacions, ect);

            for (TipusFormacio actual = TipusFormacio.Ascua; actual <= TipusFormacio.Poker; actual++)
            {
                int moviments = planificador.planificarMoviments(TipusFormacio.Cunya, actual);
                Assert.InRange(moviments, 0, 19);

                TipusCoordenada[] posicions = (TipusCoordenada[])formacions.obtenir_posicions_formacio(TipusFormacio.Cunya).Clone();
                for (int temps = 0; temps <= moviments; temps++)
                {
                    for (int avio = 0; avio < 7; avio++)
                    {
                        List<TipusCoordenada> cells = new List<TipusCoordenada>();
                        for (int x = 0; x < 7; x++)
                        {
                            for (int y = 0; y < 7; y++)
                            {
                                if (ect[x, y, temps].avio == avio)
                                {
                                    cells.Add(new TipusCoordenada { x = x, y = y });
                                }
                            }
                        }
                        TipusCoordenada cell = Assert.Single(cells);
                        Assert.True(Math.Abs(cell.x - posicions[avio].x) + Math.Abs(cell.y - posicions[avio].y) <= 1);
                        posicions[avio] = cell;
                    }
                }
                Assert.Equal(formacions.obtenir_posicions_formacio(actual), posicions);
            }
        }

        [Fact]
        public void SameFormationPlansNoStepsAndTooFewStepsPlanNone()
        {
            Formacio formacions = new Formacio();
            formacions.inicialitzarFormacions("formacions.txt");

            Planificador planificador = new Planificador(7, 7, 20, formacions, new TipusDijkstra[7, 7, 20]);
            Assert.Equal(0, planificador.planificarMoviments(TipusFormacio.Cunya, TipusFormacio.Cunya));

            Planificador curt = new Planificador(7, 7, 3, formacions, new TipusDijkstra[7, 7, 3]);
            Assert.Equal(-1, curt.planificarMoviments(TipusFormacio.Cunya, TipusFormacio.Mirlo));
        }
    }
}
