/*
 * Exercises MinHeap, a heap of NodeHeap entries ordered by salts and looked up by position. The
 * tests cover removal order, the errors on an empty heap, and how canviarValor moves a changed
 * entry up or down. Nodes differ only in x, so each position in a test is distinct.
 */
namespace PatrullaAguila.Tests
{
    using System;
    using Xunit;

    public class MinHeapTests
    {
        /// <summary>
        /// Builds a node at (x, 0, 0) with the given salts; the tests vary only x, from 0 to 6.
        /// </summary>
        private static NodeHeap Node(int x, int salts)
        {
            NodeHeap node;
            node.pos.x = x;
            node.pos.y = 0;
            node.pos.z = 0;
            node.salts = salts;
            return node;
        }

        [Fact]
        public void NodesComeOutSmallestFirst()
        {
            MinHeap heap = new MinHeap(7, 1, 1);
            // The values are 0 to 6 in shuffled order, so seven removals must yield 0, 1, …, 6 if
            // heap order holds.
            int[] valors = { 5, 3, 6, 0, 4, 1, 2 };
            for (int i = 0; i < valors.Length; i++)
            {
                heap.afegir(Node(i, valors[i]));
            }

            for (int esperat = 0; esperat < valors.Length; esperat++)
            {
                Assert.Equal(esperat, heap.obtenirMesPetit().salts);
                heap.esborrar();
            }
            // Both reading from and removing from the emptied heap must throw exactly Exception,
            // since Assert.Throws rejects subclasses.
            Assert.Throws<Exception>(() => heap.obtenirMesPetit());
            Assert.Throws<Exception>(() => heap.esborrar());
        }

        [Fact]
        public void LoweredValueRisesToTheTop()
        {
            MinHeap heap = new MinHeap(7, 1, 1);
            for (int i = 0; i < 7; i++)
            {
                heap.afegir(Node(i, 10 + i));
            }
            // This is the position (6, 0, 0) of the last node added, whose salts is 16; lowering
            // it to 1 beats the root's 10.
            Posicio darrer = Node(6, 0).pos;

            heap.canviarValor(darrer, 1);

            Assert.Equal(darrer, heap.obtenirMesPetit().pos);
            Assert.Equal(1, heap.consultarValor(darrer));
        }

        [Fact]
        public void RaisedValueSinksOnlyAmongNodesInTheHeap()
        {
            // The root sinks to a leaf, which has no children to compare with.
            MinHeap heap = new MinHeap(7, 1, 1);
            for (int i = 0; i < 3; i++)
            {
                heap.afegir(Node(i, i + 1));
            }
            // The root (0, 0, 0) goes from 1 to 10, above its children's 2 and 3, so the removals
            // must come out as 2, 3, 10.
            heap.canviarValor(Node(0, 0).pos, 10);
            foreach (int esperat in new int[] { 2, 3, 10 })
            {
                Assert.Equal(esperat, heap.obtenirMesPetit().salts);
                heap.esborrar();
            }

            // The root alone has no children at all.
            MinHeap sol = new MinHeap(7, 1, 1);
            sol.afegir(Node(3, 5));
            sol.canviarValor(Node(3, 0).pos, 9);
            // Comparing the whole node checks that the position (3, 0, 0) is kept along with the
            // new salts of 9.
            Assert.Equal(Node(3, 9), sol.obtenirMesPetit());
        }
    }
}
