using System.Collections;

namespace PatrullaAguila
{
    public class Planificador
    {
        private TipusDijkstra [,,] ect;
        // Numero de moviments del avio que 
        // sigui mes llarg
        private int numMovimentsMajor;

        private Formacio formacions;

        private int maxX;
        private int maxY;
        private int maxTemps;

        public Planificador(int maxX,int maxY,int maxTemps,
                            Formacio formacions_ini,TipusDijkstra [,,] referencia_ect)
        {
            // Inicialitzem les variables
            this.ect = referencia_ect;
            this.formacions = formacions_ini;
            this.maxX = maxX;
            this.maxY = maxY;
            this.maxTemps = maxTemps;
        }

        // Funcions per obtenir la posició de cada avio d'una formacio buscant 
	    // els camins miníms de la formacio anterior a l'actual
        public int planificarMoviments(TipusFormacio anterior, 
                                       TipusFormacio actual)
       {
            TipusCoordenada [] formacioAnterior = 
                formacions.obtenir_posicions_formacio(anterior);
            TipusCoordenada [] formacioActual = 
                formacions.obtenir_posicions_formacio(actual);

            // Inicialitzem l'estructura ect
            inicialitzarEct();
        
            bool resolt = false;
            int i = 0;
            
            // Camí mínim màxim en temps d'aterratge dels avions
            numMovimentsMajor = 0;

            // Cerquem els camins mínims de tots els avions
            while ((i<7) && (!resolt))
            {
                resolt = dijkstra(formacioAnterior[i], formacioActual[i], i); 
                i++;
            }

            if (resolt)
            {
                return -1;
            }

            return numMovimentsMajor;
        }
        
        // Inicialitza l'element matricial 
        // ect que conté els valors de l'algoritme Dijkstra
        public void inicialitzarEct()
        {
            for(int i=0;i<this.maxX;i++)
                for(int j=0;j<this.maxY;j++)
                    for(int z=0;z<this.maxTemps;z++)
                    {
                        this.ect[i,j,z].avio = -1;
                        this.ect[i,j,z].tractat = -1;
                        this.ect[i,j,z].pendent = -1;
                    }
        }

        // Calcula la distancia en camins aeris
        // de la posicio origen a la posició final
        private int calcularSaltsCamiMinim(TipusCoordenada origen, 
                                           TipusCoordenada desti)
        {
	        int saltsX = 0;
            int saltsY = 0;

            if (origen.x > desti.x)
            {
                for (int originX=origen.x; originX > desti.x;originX--)
                    saltsX++;
            }
            else
            {
                for (int originX=origen.x; originX < desti.x;originX++)
                    saltsX++;
            }

            if (origen.y > desti.y)
            {
                for (int originY=origen.y; originY > desti.y;originY--)
                    saltsY++;
            }
            else
            {
                for (int originY=origen.y; originY < desti.y;originY++)
                    saltsY++;
            }
	
	        int distancia = saltsX + saltsY;

            return distancia;
        }

        // Funció que assigna les coordenades a una posicio
        // utilitzant les variables per referencia
        private Posicio assignar_posicio(int x, int y, int z)
        {
            Posicio p;
            p.x = x;
            p.y = y;
            p.z = z;

            return p;
        }

        // Calcula els successors de la posicio actual
        private void calcularSuccessors(Posicio posActual, 
                                        ArrayList successors)
        {
    	    int x = posActual.x;
            int y = posActual.y;
    	    int z = posActual.z;

            // Comprovem la capa/s inferior/s i superior/s comprovant el seu
            // avio i el valor subjacent
            if((x > 0) && (z < (maxTemps-1)) && 
               (ect[x-1,y,z+1].avio == -1))
            {
    		    if ((ect[x,y,z+1].avio == -1) || (ect[x-1,y,z].avio == -1))
                {
                    successors.Add(assignar_posicio(x-1,y,z+1));
                }
                else
                {
                    if (ect[x-1,y,z].avio != ect[x,y,z+1].avio)
                    {
                        successors.Add(assignar_posicio(x-1,y,z+1));
                    }
                }
            }

            if((x < maxX-1) && (z < (maxTemps-1)) && 
               (ect[x+1,y,z+1].avio == -1))
            {
    		    if ((ect[x,y,z+1].avio == -1) || (ect[x+1,y,z].avio == -1))
                {
                    successors.Add(assignar_posicio(x+1,y,z+1));
                }
                else
                {
                    if (ect[x+1,y,z].avio != ect[x,y,z+1].avio)
                    {
                        successors.Add(assignar_posicio(x+1,y,z+1));
                    }
                }
            }

            if((y > 0) && (z < (maxTemps-1)) && 
               (ect[x,y-1,z+1].avio == -1))
            {
    		    if ((ect[x,y,z+1].avio == -1) || (ect[x,y-1,z].avio == -1))
                {
                    successors.Add(assignar_posicio(x,y-1,z+1));
                }
                else
                {
                    if (ect[x,y-1,z].avio != ect[x,y,z+1].avio)
                    {
                        successors.Add(assignar_posicio(x,y-1,z+1));
                    }
                }
            }
    	
            if((y < maxY-1) && (z < (maxTemps-1)) && 
               (ect[x,y+1,z+1].avio == -1))
            {
    		    if ((ect[x,y,z+1].avio == -1) || (ect[x,y+1,z].avio == -1))
                {
                    successors.Add(assignar_posicio(x,y+1,z+1));
                }
                else
                {
                    if (ect[x,y+1,z].avio != ect[x,y,z+1].avio)
                    {
                        successors.Add(assignar_posicio(x,y+1,z+1));
                    }
                }
            }
           
            // La capa superior sempre es valida amb el mateix valor x i y
            if ((z < (maxTemps-1)) && (ect[x,y,z+1].avio == -1))
            {
                successors.Add(assignar_posicio(x,y,z+1));
            }

        }

        /// <summary>
        /// Depth-first walk over every cell reachable from pos, adding each once to the heap: the
        /// origin with 0, the rest with maxTemps+1 as "not reached". tractat marks visits for this
        /// plane.
        /// </summary>
        private void obtenirGrafIPrepararHeap(MinHeap heap, Stack pila,
                                              Posicio pos, int numAvio, 
                                              ref int numPendents)
    {
    	// Posem la posicio d'origen (x,y,0) 
	// el camí minim d'un avio
	    pila.Push(pos);

	    Posicio posIni = pos;

    	// mentres no estigui buida 
	    while (pila.Count > 0)
        {
    	    Posicio posActual = (Posicio)pila.Pop();
	        
	        // comprovem les posicions pendents del graf
            if (ect[posActual.x,posActual.y,posActual.z].tractat != numAvio)
            {

                NodeHeap nodeNou;
                nodeNou.pos = posActual;

                // Com estem calculant els camins de l'origen a la desti,
		        // inicialitzem la heap a 0 en la posicio origen
		        // quela resta a un valor molt alt (maxTemps+1) per poder 
		        // comparar posteriorment el camí mínim
                if (posActual.x == posIni.x && posActual.y == posIni.y
                    && posActual.z == posIni.z)
                {
                    nodeNou.salts = 0;
                }
                else
                {
                    nodeNou.salts = maxTemps+1;
                }
		        // afegim el node com a heap
                heap.afegir(nodeNou);
    		    numPendents++;
	    
	            // calculem els successors de la posicio actual
	            ArrayList successors = new ArrayList();

	            calcularSuccessors(posActual, successors);
                foreach(Posicio successor in successors)
                {
		            // comprobem que no hagin estat tralladats per un
		            // altre avio
		            if(ect[successor.x,successor.y,successor.z].tractat != numAvio)
		            {
                        // n'hi ha un
		                // afegirlos a la pila del successors pendents
                    	pila.Push(successor);
		            }
                }
                // marquem la posicio actual com a tractada
                ect[posActual.x,posActual.y,posActual.z].tractat = numAvio;
            }
        }

    }

    /// <summary>
    /// Standard Dijkstra on the time graph; all edges weigh 1. Finishing at any z at or beyond the
    /// Manhattan minimum allows waiting steps. Returns the arrival step, or -1 if the target cannot
    /// be reached in time.
    /// </summary>
    private int cercarCamiMinim(MinHeap heap, int numPendents,
                       Posicio posFi, int numAvio)
    {
	    // mentrees no estigui buida
        while (numPendents>0)
        {
	        // escollim el proxim node de la pila
            NodeHeap nodePila = heap.obtenirMesPetit();
	        Posicio posActual = nodePila.pos;
	        int valorPila = nodePila.salts;
	        heap.esborrar();

	        // fins que la posicio es la final 
            //   de desti->break el bucle inicial
            if((posActual.x == posFi.x) &&
               (posActual.y == posFi.y) &&
               (posActual.z >= posFi.z ))
	        {
                return posActual.z;
            }

	        // obtenim els successors
	        ArrayList successors = new ArrayList();

	        calcularSuccessors(posActual, successors);

            // per cada successor que no estigui pendent
	        foreach(Posicio successor in successors)
		    {
                if (ect[successor.x,successor.y,successor.z].pendent != numAvio)
    	        {
                    int valorHeap = heap.consultarValor(successor);

		            // Relaxation: a route through posActual is shorter; record the predecessor for
		            // backtracking.
		            if (valorHeap > valorPila + 1)
		            {
			            //Canviar el valor de l'heap per l'anterior a l'element
			            //igualar els valors de l'heap per ferlos balancejar
        			    heap.canviarValor(successor, valorPila + 1);
                        ect[successor.x,successor.y,successor.z].nodeAnterior = 
                            posActual;

		            }
               	} // if comprobar pendents
	        } // for dels successors

            // marcar com a pendent l'element desti
            ect[posActual.x,posActual.y,posActual.z].pendent = numAvio;

            numPendents--;

        } // while de numero pendents

        return -1;
    }

        /// <summary>
        /// Walks the predecessors back from desti to inici, marking each cell as occupied by
        /// numAvio, then reserves the target cell for all later steps so the plane stays there.
        /// Returns false when the plane has nowhere to stand at some later step.
        /// </summary>
        private bool assignarCamiAect(Posicio inici, Posicio desti, int numAvio)
        {
            // obtenim el camí fins arrivar
            // a la posicio x = valorX del final i y = valorY del final
            // fins la posicio (x = valorX i Y = valorY i origen de z)
            // anem de backtracking fins obtenir el camí mínim.
	        Posicio posActual = desti;
            while ((posActual.x != inici.x) || 
                   (posActual.y != inici.y) || 
                   (posActual.z != inici.z))
	        {
                ect[posActual.x,posActual.y,posActual.z].avio = numAvio;
                
                // intercanviar per l'array de nodes
                posActual = ect[posActual.x,posActual.y,posActual.z].nodeAnterior;
            }
            
	        // per l'ultim element, l'origen
            ect[posActual.x,posActual.y,posActual.z].avio = numAvio;

	        // Assignar la ultima posicio en el temps desti tots els valors
            // (x,y,inactiu->maxTemps)
            for(int z=desti.z+1;z<this.maxTemps;z++)
            {
                // Comprovem si es inactiu
                if (ect[desti.x,desti.y,z].avio != -1)
                {
                    // Si hi ha un avio comprovem el punt anterior i marquem com a avio
		            // el punt anterior que no hi hagi ningú per donar l'efecte de avio
                    // ja a la posicio final
                    ArrayList successors = new ArrayList();
                    // When a later plane already holds the target cell at step z, this plane is
                    // placed on the first free successor of the previous step instead.
                    desti.z = z-1;

                    calcularSuccessors(desti,successors);
                    if (successors.Count == 0)
                    {
                        return false;
                    }
                    Posicio posicioSegura = (Posicio)successors[0];
                    ect[posicioSegura.x,posicioSegura.y,posicioSegura.z].avio = numAvio;
                }
                else
                {
                    ect[desti.x,desti.y,z].avio = numAvio;
                }

            }
            
            return true;
        }

        /// <summary>
        /// Returns false on success, true when no route exists; callers rely on this inverted
        /// sense.
        /// </summary>
        private bool dijkstra(TipusCoordenada coordIni, TipusCoordenada coordFi, 
                              int numAvio)
        {
        	// pila de successors tractats
            Stack pila = new Stack();
	        MinHeap heap;

            Posicio posIni, posFi;
            int numPendents = 0;

            // Assignem les coordenades de la posicio d'origen
	        // (x,y,desde = 0)
            posIni.x = coordIni.x;
            posIni.y = coordIni.y;
            posIni.z = 0;	

            // Assignem les coordenades de la posicio destí
	        // (x,y,desde = x_desti-x_actual + y_desti-y_actual)
            posFi.x = coordFi.x;
            posFi.y = coordFi.y;
            // Earliest possible arrival; the search can accept later steps.
            posFi.z = calcularSaltsCamiMinim(coordIni, coordFi);
                

            // Creem el graf 3D amb totes les posicions buides
            heap = new MinHeap(maxX,maxY,maxTemps);

            // Obtenim el graf dels successors + MinHeap
            obtenirGrafIPrepararHeap(heap,pila,posIni,numAvio,ref numPendents);

            // Obtenim el camí minim
            int resultat = cercarCamiMinim(heap,numPendents,posFi,numAvio);

            if (resultat != -1)
            {
                // Actualitzem posicio z del punt desti
                posFi.z = resultat;

                // Assignem el camí minim a ect
                if (!assignarCamiAect(posIni,posFi,numAvio))
                {
                    return true;
                }

                // Mirem si aquest camí es major que
		        // els camins de la resta d'avions
                    if (resultat > numMovimentsMajor)
                        numMovimentsMajor = resultat;

                return false;
            }

	        return true;
        }
    
    }
}
