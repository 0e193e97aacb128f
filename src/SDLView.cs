/*
 * Draws the 7×7 board and one filled circle per plane onto an off-screen surface, then blits it to
 * the screen and flips. CreateView must run before ShowFormacio, since it opens the window and
 * creates the surface every draw uses. Each call clears and redraws the whole frame, so nothing of
 * a previous formation remains.
 */
using System.Drawing;
using SdlDotNet;

namespace PatrullaAguila
{
    public class SDLView
    {
        private EventManager eventManager;
        private int height;
        private int width;
        int tamanyCella;
        int tamanyAvio;
        Surface surf;
        
        public SDLView(EventManager eventManager)
        {
            width=640;
            height=480;
            tamanyCella=50;
            // The radius is half a cell, so a plane's circle spans its 50-pixel cell; the board is
            // 350 pixels square inside the 640×480 window.
            tamanyAvio = tamanyCella/2;
        }

        public void CreateView()
        {
            Video.SetVideoModeWindow(width,height, true);
            surf = Video.Screen.CreateCompatibleSurface(width,height, true);
            surf.Fill(new Rectangle(new Point(0, 0), surf.Size), Color.Black);
            Video.WindowCaption = "Patrulla Aguila";
            Video.Mouse.ShowCursor(true);
        }

        public void ShowFormacio(TipusCoordenada[] coordenades)
        {
            Video.Screen.Flip();
            surf.Fill(new Rectangle(new Point(0, 0), surf.Size), Color.Black);

            // dibuixen el disseny del taulell
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Columns map to x and rows to y: row 2, column 3 spans x 150–200 and y
                    // 100–150.
                    Box caixa = new Box((short)(j * tamanyCella), 
                                        (short)(i * tamanyCella),
                                        (short)((j + 1) * tamanyCella), 
                                        (short)((i + 1) * tamanyCella));
                    surf.DrawBox(caixa, Color.White);
        			// Blitting after every box copies the partly drawn surface to the screen; the
        			// Flip at the end presents it.
        			Video.Screen.Blit(surf, new Rectangle(new Point(0, 0), Video.Screen.Size));
                }
            }

            // mostrem la formacio
            for (int avio=0;avio<coordenades.Length;avio++)
            {
                // Coordinate x is the row and y the column, so (x=2, y=3) is centred at (175,
                // 125).
                Circle circle = new Circle((short)(coordenades[avio].y * tamanyCella + tamanyCella / 2),
                                           (short)(coordenades[avio].x * tamanyCella + tamanyCella / 2), 
                                           (short)tamanyAvio);
                // Colour depends only on array position, so a plane keeps its colour across
                // formations; an eighth entry is drawn plum and any later ones are not drawn.
                switch (avio)
                {
                    case 0:
                        surf.DrawFilledCircle(circle, Color.Red);
                        break;
                    case 1:
                        surf.DrawFilledCircle(circle, Color.White);
                        break;
                    case 2:
                        surf.DrawFilledCircle(circle, Color.Yellow);
                        break;
                    case 3:
                        surf.DrawFilledCircle(circle, Color.Green);
                        break;
                    case 4:
                        surf.DrawFilledCircle(circle, Color.Blue);
                        break;
                    case 5:
                        surf.DrawFilledCircle(circle, Color.Pink);
                        break;
                    case 6:
                        surf.DrawFilledCircle(circle, Color.Purple);
                        break;
                    case 7:
                        surf.DrawFilledCircle(circle, Color.Plum);
                        break;
                    
                }
                Video.Screen.Blit(surf, new Rectangle(new Point(0, 0), Video.Screen.Size));
    	    }
            Video.Screen.Flip();
        }

    }
}
