/*
 * Checks Planificador, which is handed a TipusDijkstra table indexed by x, y and time and returns
 * how many steps a formation change takes. The first test replays the table for a change from
 * Cunya to each formation from Ascua to Poker. At every step, each plane must hold exactly one
 * cell, move at most one cell orthogonally, and finish on the target's cells. The second test
 * covers the edge cases: staying in the same formation plans zero steps, while too few time layers
 * or a reordered target return -1.
 */
namespace PatrullaAguila.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Xunit;

    public class PlanificadorTests
    {
        [Fact]
        public void ChangeFromCunyaMovesEachPlaneAtMostOneCellAStepOntoTheTarget()
        {
            Formacio formacions = new Formacio();
            formacions.inicialitzarFormacions("formacions.txt");
            // The third size, 20, matches the 20 passed to Planificador; layer t records which
            // plane, via avio, occupies each cell at step t.
            TipusDijkstra[,,] ect = new TipusDijkstra[7, 7, 20];
            Planificador planificador = new Planificador(7, 7, 20, formacions, ect);

            for (TipusFormacio actual = TipusFormacio.Ascua; actual <= TipusFormacio.Poker; actual++)
            {
                int moviments = planificador.planificarMoviments(TipusFormacio.Cunya, actual);
                // With 20 layers indexed 0 to 19, the last step the table can record is 19.
                Assert.InRange(moviments, 0, 19);

                // Clone copies the Cunya array, so assigning into posicions cannot change the
                // array Formacio returned, which the final comparison reads.
                TipusCoordenada[] posicions = (TipusCoordenada[])formacions.obtenir_posicions_formacio(TipusFormacio.Cunya).Clone();
                // temps runs up to moviments inclusive, so layer 0 must lie within one cell of
                // Cunya and the last layer must match the target.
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
                        // A Manhattan distance of at most 1 means the plane stays put or moves to
                        // one of its four neighbours; a diagonal step has distance 2 and fails.
                        Assert.True(Math.Abs(cell.x - posicions[avio].x) + Math.Abs(cell.y - posicions[avio].y) <= 1);
                        posicions[avio] = cell;
                    }
                }
                Assert.Equal(formacions.obtenir_posicions_formacio(actual), posicions);
            }
        }

        [Fact]
        public void SameFormationPlansNoStepsAndTooFewStepsOrABlockedTargetPlanNone()
        {
            Formacio formacions = new Formacio();
            formacions.inicialitzarFormacions("formacions.txt");

            Planificador planificador = new Planificador(7, 7, 20, formacions, new TipusDijkstra[7, 7, 20]);
            Assert.Equal(0, planificador.planificarMoviments(TipusFormacio.Cunya, TipusFormacio.Cunya));

            // With only 3 time layers, the change from Cunya to Mirlo cannot be planned and gives
            // -1.
            Planificador curt = new Planificador(7, 7, 3, formacions, new TipusDijkstra[7, 7, 3]);
            Assert.Equal(-1, curt.planificarMoviments(TipusFormacio.Cunya, TipusFormacio.Mirlo));

            // Poker, then Ascua with its planes in another order: a plane's target cell is crossed
            // later by another plane while every cell beside it is taken.
            string fitxer = Path.GetTempFileName();
            // The text holds six blocks, each a name line followed by seven coordinate lines: one
            // Poker block, then the same Ascua block five times.
            string text = "Poker\n2 3\n2 2\n2 4\n3 2\n3 4\n3 3\n4 3\n";
            for (int i = 0; i < 5; i++)
            {
                text += "Ascua\n3 2\n3 5\n3 4\n3 1\n3 0\n3 3\n3 6\n";
            }
            // GetTempFileName already creates the empty file; WriteAllText replaces its contents.
            File.WriteAllText(fitxer, text);
            Formacio reordenades = new Formacio();
            reordenades.inicialitzarFormacions(fitxer);
            File.Delete(fitxer);

            Planificador bloquejat = new Planificador(7, 7, 20, reordenades, new TipusDijkstra[7, 7, 20]);
            Assert.Equal(-1, bloquejat.planificarMoviments(TipusFormacio.Cunya, TipusFormacio.Ascua));
        }
    }
}
