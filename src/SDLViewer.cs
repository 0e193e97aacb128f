/*
 * Creates the SDL view and opens its window at construction, so formations can be shown right
 * away; ShowFormacio forwards the coordinates unchanged.
 */
using SdlDotNet;

namespace PatrullaAguila
{
    public class SDLViewer
    {
        private EventManager eventManager;
        private SDLView sdlView;

        public SDLViewer(EventManager eventManager)
        {
            this.eventManager = eventManager;

            this.sdlView = new SDLView(eventManager);
            this.sdlView.CreateView();
        }

        public void ShowFormacio(TipusCoordenada[] coordenades)
        {
            this.sdlView.ShowFormacio(coordenades);
        }
    }
}
