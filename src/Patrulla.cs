using System;
using SdlDotNet;

namespace PatrullaAguila
{
    /// <summary>
    /// Drives the whole program: builds the grid, planner and window, then blocks in the input loop
    /// until quit.
    /// </summary>
    class Patrulla
    {
        private TipusFormacio formacioAnterior;
        private TipusFormacio formacioActual;

        private Formacio formacions;
        private Planificador planificador;

        // Grandaria 3d graf
        private int maxX;
        private int maxY;
        private int maxTemps;

        // Estructura del problema a resoldre
        private TipusDijkstra[,,] ect;

        // Real Time
        private EventManager eventManager;
        private InputController inputController;
        private SDLViewer sdlViewer;

        [STAThread]
        static void Main(string[] args)
        {
            new Patrulla();
        }

        
        public Patrulla()
        {
            // Inicialitzar variables
            this.maxX = 7;
            this.maxY = 7;
            // 20 steps bounds every route; a transition needing more steps than this cannot be
            // planned.
            this.maxTemps = 20;

            this.formacioAnterior = TipusFormacio.Inici;
            this.formacioActual = TipusFormacio.Inici;

            // Inicialitzar estructura de dades
            this.ect = new TipusDijkstra[maxX, maxY, maxTemps];

            // Inicialitzar formacions
            this.formacions = new Formacio();
            // Relative path, so the program must be started from a directory two levels below the
            // formations file.
            this.formacions.inicialitzarFormacions("../../formacions.txt");
            
            // Inicialitzar planificdor
            this.planificador = new Planificador(maxX, maxY, maxTemps, 
                                                 formacions, ect);

            // Inicialitzar real time
            this.eventManager = new EventManager();
            // Moure runs synchronously inside Publish, so the input loop stalls while a transition
            // animates.
            this.eventManager.OnEntityMoveRequestEvent += new 
                EventManager.EntityMoveRequestEventHandler(Moure);
            this.inputController = new InputController(eventManager);
            this.sdlViewer = new SDLViewer(eventManager);

            // Inicialment mostrem la formacio cunya
            this.formacioActual = TipusFormacio.Cunya;
            this.sdlViewer.ShowFormacio(formacions.obtenir_posicions_formacio(formacioActual));
            this.formacioAnterior = this.formacioActual;

            inputController.Run();
        }

        /// <summary>
        /// Static and shared, so only one transition can run at a time.
        /// </summary>
        private static System.Threading.Mutex mut = new System.Threading.Mutex();

        public void Moure(object sender, EntityMoveRequestEventArgs e)
        {         
            // Non-blocking try: a request arriving while a transition is running is dropped, not
            // queued.
            if (!mut.WaitOne(0,false))
            {
                return;
            }
            
            // Obtenim la formacio a mostrar i planifiquem el camí mínim
            this.formacioActual=e.Formacio;
            // Returns the step count of the longest route, or -1 when some plane has no route;
            // with -1 the loop below never runs.
            int movimentsTotals = planificador.planificarMoviments(formacioAnterior,
                                                            formacioActual);

            // Comencem a mostrar el camí calculat anteriorment
            
            // Movements ordenats per temps
            TipusCoordenada[] posAvions = new TipusCoordenada[7];
            // Inclusive bound: a move of n steps shows n+1 frames, step 0 (start) through step n.
            for (int i=0;i<=movimentsTotals;i++)
            {
                //obtenim les posicions de cada avio en el temps i
                for (int j=0;j<7;j++)
                {
                    posicioAvio(ect,i,j,out posAvions[j]);
                }
                // The delay comes before drawing, so 750 ms pass before even the first frame.
                System.Threading.Thread.Sleep(750);          
                sdlViewer.ShowFormacio(posAvions);                
            }
            
            // Guardem la ultima formacio vàlida
            if (movimentsTotals != -1)
            {
                this.formacioAnterior=this.formacioActual;
            }

            mut.ReleaseMutex();

        }

        /// <summary>
        /// Linear scan of the time slice for the cell holding plane avio. When not found, coord
        /// ends as (maxX,0), outside the grid, and false is returned.
        /// </summary>
        public bool posicioAvio(TipusDijkstra [,,] ect, int temps, int avio,out TipusCoordenada coord)
        {
            
            bool trobat = false;
            int i = 0;
            int j = 0;
            while (! trobat && i<this.maxX)
            {
                if (ect[i,j,temps].avio == avio)
                {
                    trobat = true;
                }
                else
                {
                    j++;
                    if(j == this.maxY)
                    {
                        i++;
                        j = 0;
                    }
                }
            }


            coord.x = i;
            coord.y = j;
            return trobat;
        }
        
    }
}
