using System;

namespace PatrullaAguila
{
    // Posicio en el graf 3D
    public struct Posicio
    {
        public int x;
        public int y;
        public int z;
    }

    // Node en la posicio m interna de la heap 
    public struct NodeHeap
    {
        public Posicio pos;
        public int salts;
    }

    // Estructura del problema a resoldre
    public struct TipusDijkstra {
        public int avio;
        public int tractat;
        public int pendent;
        public Posicio nodeAnterior;
    }

    // Sentit de reordenacio dins la heap
    public enum Sentit
    {
        Up = 0,
        Down = 1
    }


    // MinHeap manté internament els nodes del graf ordenats pels salts,
    // també manté una taula hash entre posicio de graf i posicio del node 
    // dins la taula creada que fem servir per la gestió de la Heap.
    public class MinHeap
    {
        // Estructura interna de la heap
        private NodeHeap[] taulaHeap;

        // Referencia dins de l'estuctura de la heap segons la posicio (x,y,z)
        private int[,,] hash;

        // Valors de la grandaria del graf que representara la Heap
        private int elements;
        private int maxX;
        private int maxY;
        private int maxTemps;
        private int maxElements;

        // Constructor
        public MinHeap(int maxX, int maxY, int maxTemps)
        {
            // One slot per graph cell, e.g. 7*7*20 = 980.
            this.maxElements = (maxX * maxY * maxTemps);
            this.taulaHeap = new NodeHeap[maxElements + 1];
            this.hash = new int[maxX, maxY, maxTemps];
            this.elements = 1;
            this.maxX = maxX;
            this.maxY = maxY;
            this.maxTemps = maxTemps;
        }

        // Funcio necessaria per la creacio de la minHeap
        public NodeHeap obtenirMesPetit()
        {
            if (this.elements == 1)
            {
                throw new Exception("El MinHeap esta buit!");
            }

            return this.taulaHeap[1];
        }

        public void afegir(NodeHeap node)
        {
            if (this.elements == (this.maxElements + 1))
            {
                throw new Exception(
                    "El MinHeap esta ple!");
            }

            int index = this.elements;
            this.elements++;
            
            bool fi = false;
            // Sift up: parents larger than the new node move down into the hole until it settles.
            while ((!fi) && (index > 1))
            {
                if (node.salts < this.taulaHeap[index / 2].salts)
                {
                    // Actualitza el hash amb la posicio del pare del node actual
                    this.hash[this.taulaHeap[index / 2].pos.x,
                              this.taulaHeap[index / 2].pos.y,
                              this.taulaHeap[index / 2].pos.z] = index;
                    
                    // Assignar el node pare al node actual
                    this.taulaHeap[index] = this.taulaHeap[index / 2];
                    index = index / 2;
                }
                else
                {
                    // Ja es troba en l'ubicacio adient i sortirem del while
                    fi = true;
                }
            }

            // Actualitzando el hash del node
            this.hash[node.pos.x, node.pos.y, node.pos.z] = index;
            
            // Actualitzando el node actual
            this.taulaHeap[index].pos = node.pos;
            this.taulaHeap[index].salts = node.salts;

        }


        public bool heapBuit()
        {
            return this.elements == 1;
        }


        /// <summary>
        /// Removes the root by moving the last node down from the root along the smaller children.
        /// </summary>
        public void esborrar()
        {
            if (this.heapBuit())
            {
                throw new Exception("El Min_Heap esta buit!");
            }

            
            int index = 1;
            bool acabat = false;
            while ((index * 2 < (this.elements - 1)) && (!acabat))
            {
                int min = fillMesPetit(index);
                if ((this.taulaHeap[min].salts < this.taulaHeap[this.elements - 1].salts))
                {
                    // Actualitza el hash amb la posicio del node actual
                    this.hash[this.taulaHeap[min].pos.x,
                              this.taulaHeap[min].pos.y,
                              this.taulaHeap[min].pos.z] =
                              index;

                    // Assignar el node fill minim al node actual
                    this.taulaHeap[index] = this.taulaHeap[min];
                    index = min;
                }
                else
                {
                    // Ja es troba en l'ubicacio adient i sortirem del while
                    acabat = true;
                }
            }

            // Actualitzando el hash del ultim node del heap
            this.hash[this.taulaHeap[this.elements - 1].pos.x,
                      this.taulaHeap[this.elements - 1].pos.y,
                      this.taulaHeap[this.elements - 1].pos.z] = index;
            
            // Actualitzando el node actual amb l'ultim node
            this.taulaHeap[index] = this.taulaHeap[this.elements - 1];
            this.elements--;
        }

        public int consultarValor(Posicio pos)
        {
            if (pos.x < 0 || pos.x >= this.maxX || pos.y < 0 ||
                pos.y >= this.maxY || pos.z < 0 || pos.z >= this.maxTemps)
            {
                throw new Exception("Posicio inexistent en el Heap!");
            }

            int index = this.hash[pos.x, pos.y, pos.z];
            
            // A position never added still reads index 0 from hash, so its value comes from slot
            // 0.
            return this.taulaHeap[index].salts;
        }

        public void canviarValor(Posicio pos, int nouValor)
        {
            if (pos.x < 0 || pos.x >= this.maxX || pos.y < 0 ||
                pos.y >= this.maxY || pos.z < 0 || pos.z >= this.maxTemps)
            {
                throw new Exception("Posicio inexistent en el Heap!");
            }

            int index = this.hash[pos.x,pos.y, pos.z];
            int min = 1;

            this.taulaHeap[index].salts = nouValor;

            // causisica
            // 1.Es el primer element del heap o
            // 2.Esta en el mig de l'arbre
            if (index == 1)
            {
                // cas 1
                bool acabat = valorMajorAFills(index, nouValor, out min);
                while (!acabat)
                {
                    acabat = ordenar(ref index, ref min, Sentit.Down, nouValor);
                }
            }
            else
            {
                // cas 2.1 el valor de node esta per sobre el valor dels seus fills
                bool ordenarHaciaAbaix = false;

                // Comprovem que el node te fills
                if (((index * 2) + 1) < this.elements)
                {
                    if ((this.taulaHeap[index * 2].salts <= nouValor) ||
                        (this.taulaHeap[(index * 2) + 1].salts <= nouValor))
                    {
                        ordenarHaciaAbaix = true;
                    }
                }

                // 2.2 es calcula el cas que el valor del node actual es major al node pare
                bool ordenarHaciaDalt = false;
                int valorPare = this.taulaHeap[index / 2].salts;
                if (valorPare > nouValor)
                {
                    ordenarHaciaDalt = true;
                }

                // Solament es pot donar una de les dos situacions a l'hora
                if (ordenarHaciaAbaix)
                {
                    bool acabat = valorMajorAFills(index, nouValor, out min);
                    while (!acabat)
                    {
                        acabat = ordenar(ref index, ref min, Sentit.Down, nouValor);
                    }
                }
                if (ordenarHaciaDalt)
                {
                    bool acabat = true;

                    if(this.taulaHeap[index/2].salts > nouValor)
                    {
                        acabat = false;
                        min = index / 2;
                    }                    
                                        
                    while (!acabat)
                    {
                        acabat = ordenar(ref index, ref min, Sentit.Up, nouValor);
                    }

                }
            }
        }

        // Funcions privades

        private int fillMesPetit(int k)
        {
            int min;
            if (k * 2 + 1 == this.elements - 1)
            {
                min = k * 2;
            }
            else
            {
                if (this.taulaHeap[k * 2].salts < this.taulaHeap[(k * 2) + 1].salts)
                {
                    min = k * 2;
                }
                else
                {
                    min = k * 2 + 1;
                }
            }

            return min;
        }

        /// <summary>
        /// Returns false and sets min to the smaller child when nouValor exceeds either child;
        /// otherwise returns true and sets min to 0. A child outside the heap counts as no child.
        /// </summary>
        private bool valorMajorAFills(int index, int nouValor, out int min)
        {
            bool acabat = true;
            int hijIzq = (index * 2 < this.elements) ? this.taulaHeap[index * 2].salts : int.MaxValue;
            int hijDerecho = (index * 2 + 1 < this.elements) ? this.taulaHeap[index * 2 + 1].salts : int.MaxValue;
            
            if((nouValor > hijIzq) || (nouValor > hijDerecho))
            {
                acabat= false;
                if (hijIzq < hijDerecho)
                {
                    min = index * 2;
                }
                else
                {
                    min = index * 2 + 1;
                }
            }
            else
            {
                min = 0;

            }

            return acabat;


        }



        /// <summary>
        /// Swaps index and min, updates hash for both, and moves index to min; returns true when
        /// the node settles, otherwise sets min to the next swap target.
        /// </summary>
        private bool ordenar(ref int index, ref int min, Sentit sentit, int nouValor)
        {
            bool acabat = false;
            NodeHeap nodeTempMin = this.taulaHeap[index];

            // intercanvi node actual amb el node a assignar
            this.taulaHeap[index] = this.taulaHeap[min];
            this.taulaHeap[min] = nodeTempMin;

            // Actualitzar estructura hash
            Posicio posTemp = this.taulaHeap[index].pos;
            Posicio posTempMin = this.taulaHeap[min].pos;
            this.hash[posTemp.x, posTemp.y, posTemp.z] = index;
            this.hash[posTempMin.x, posTempMin.y, posTempMin.z] = min;

            // assinar el nou index a utilitzar
            index = min;

            // segons el sentit busca fills o pares
            if (sentit == Sentit.Down)
            {
                // Comprovem que el fill te fills
                if (index == this.elements)
                {
                    acabat = true;
                }
                else
                {
                    acabat = valorMajorAFills(index, nouValor, out min);
                }
            }
            else
            {
                // Comprovat que no es l'element pare
                if (index == 1)
                {
                    acabat = true;
                }
                else
                {
                    acabat = true;
                    int valorPare = this.taulaHeap[index / 2].salts;

                    if (valorPare > nouValor)
                    {
                        acabat = false;
                        min = index / 2;
                    }
                }

            }

            return acabat;
        }


    }
}
