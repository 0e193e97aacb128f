/*
 * Checks that Formacio loads formations from a text file. The shipped formacions.txt must give
 * each formation from Cunya to Poker seven distinct cells inside a 7 by 7 grid. A missing file
 * makes loading fail and leaves Inici and Fi without cells.
 */
namespace PatrullaAguila.Tests
{
    using System.Linq;
    using Xunit;

    public class FormacioTests
    {
        [Fact]
        public void ShippedFileGivesSevenDistinctCellsInTheGridPerFormation()
        {
            Formacio formacions = new Formacio();

            Assert.True(formacions.inicialitzarFormacions("formacions.txt"));
            // The loop steps through the enum values from Cunya to Poker inclusive, so it covers
            // every formation declared between them.
            for (TipusFormacio formacio = TipusFormacio.Cunya; formacio <= TipusFormacio.Poker; formacio++)
            {
                TipusCoordenada[] cells = formacions.obtenir_posicions_formacio(formacio);
                // If two planes shared a cell, Distinct would return fewer than seven.
                Assert.Equal(7, cells.Distinct().Count());
                Assert.All(cells, cell => Assert.True(cell.x >= 0 && cell.x < 7 && cell.y >= 0 && cell.y < 7));
            }
        }

        [Fact]
        public void MissingFileFailsAndIniciAndFiHaveNoCells()
        {
            Formacio formacions = new Formacio();

            Assert.False(formacions.inicialitzarFormacions("no-hi-es.txt"));
            // After the failed load, Inici and Fi give null rather than an array.
            Assert.Null(formacions.obtenir_posicions_formacio(TipusFormacio.Inici));
            Assert.Null(formacions.obtenir_posicions_formacio(TipusFormacio.Fi));
        }
    }
}
