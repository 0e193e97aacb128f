/*
 * Turns SDL input into published events and drives the main loop. The constructor hooks the
 * manager's quit event, so any published quit, from Escape, q or closing the window, sets the flag
 * that ends Run. Keys Keypad1 to Keypad6 publish move requests for the six formations in enum
 * order.
 */
namespace PatrullaAguila
{
    using System;
    using SdlDotNet;

    public class InputController
    {
        // Armazena se SDL deve fechar
        private bool quitFlag;
        private EventManager eventManager;
        public InputController(EventManager eventManager)
        {
            this.eventManager=eventManager;
            this.eventManager.OnQuitEvent += new QuitEventHandler(this.SetQuitFlag);

            // These SDL handlers fire from inside Events.Poll in Run, so a move handler runs to
            // completion before polling resumes.
            Events.KeyboardDown += new KeyboardEventHandler(this.KeyboardDown);
            Events.Quit += new QuitEventHandler(this.Quit);
        }

        private void SetQuitFlag(object eventManager, QuitEventArgs e)
        {
            this.quitFlag = true;
        }

        private void KeyboardDown(object sender, KeyboardEventArgs e)
         {
            if (e.Key == Key.Escape || e.Key == Key.q)
            {
                this.eventManager.Publish(new SdlDotNet.QuitEventArgs());
                // Returning skips the keypad checks, since a quit key requests nothing else.
                return;
            }

            if (e.Key == Key.Keypad1)
            {
                this.eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.Cunya));
            }

            if (e.Key == Key.Keypad2)
            {
                this.eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.Ascua));
            }

            if (e.Key == Key.Keypad3)
            {
                this.eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.Fletxa));
            }

            if (e.Key == Key.Keypad4)
            {
                this.eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.SuperMirlo));
            }

            if (e.Key == Key.Keypad5)
            {
                this.eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.Mirlo));
            }

            if (e.Key == Key.Keypad6)
            {
                this.eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.Poker));
            }

        }

        private void Quit(object sender, QuitEventArgs e)
        {
            // Routing the window close through the manager lets it reach SetQuitFlag the same way
            // as the quit keys.
            this.eventManager.Publish(new QuitEventArgs());
        }

        public void Run()
        {
            try
            {
                do
                {
                    // Poll to process events
                    while (Events.Poll())
                    {
                    }
                    try
                    {
                        // A tick is published on every pass, even when no event arrived; a lost
                        // surface during it is ignored so the loop keeps going.
                        this.eventManager.Publish(new TickEventArgs());
                    }
                    catch (SurfaceLostException)
                    {
                    }

                } while (!this.quitFlag);
            }
            catch
            {
                throw;
            }
        }
    }
}
