/*
 * Routes published event objects by the simple name of their runtime type: quit arguments raise
 * the quit event and move requests the move event, while any other object, such as each loop's
 * tick, is dropped.
 */
namespace PatrullaAguila
{
    using System;
    using System.Runtime.CompilerServices;
    using SdlDotNet;

    public class EventManager
    {
        public delegate void EntityMoveRequestEventHandler(object sender, EntityMoveRequestEventArgs e);

        public event EntityMoveRequestEventHandler OnEntityMoveRequestEvent;
        public event QuitEventHandler OnQuitEvent;

        public void Publish(object obj)
        {
            // A null argument throws here, before any dispatch happens.
            Type type = obj.GetType();

            switch (type.Name)
            {
                case "QuitEventArgs":
                    if (this.OnQuitEvent != null)
                    {
                        this.OnQuitEvent(this, (QuitEventArgs)obj);
                    }
                    break;

                case "EntityMoveRequestEventArgs":
                    this.OnEntityMoveRequestEvent(this, (EntityMoveRequestEventArgs)obj);
                    break;
            }

        }
    }
}
