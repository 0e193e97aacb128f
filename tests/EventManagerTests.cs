/*
 * Checks that EventManager delivers a published move request, with its formation, only to the
 * move-request subscriber, and delivers a tick to neither subscribed handler.
 */
namespace PatrullaAguila.Tests
{
    using Xunit;

    public class EventManagerTests
    {
        [Fact]
        public void MoveRequestReachesItsSubscriberAndTickReachesNone()
        {
            EventManager eventManager = new EventManager();
            int rebuts = 0;
            TipusFormacio demanada = TipusFormacio.Inici;
            eventManager.OnEntityMoveRequestEvent += (sender, e) => { rebuts++; demanada = e.Formacio; };
            eventManager.OnQuitEvent += (sender, e) => rebuts++;

            // rebuts counts calls to both handlers, so zero here shows the tick reached neither
            // the move nor the quit handler.
            eventManager.Publish(new TickEventArgs());
            Assert.Equal(0, rebuts);

            // The move request must raise only the move handler, and once, carrying Mirlo as its
            // formation.
            eventManager.Publish(new EntityMoveRequestEventArgs(TipusFormacio.Mirlo));
            Assert.Equal(1, rebuts);
            Assert.Equal(TipusFormacio.Mirlo, demanada);
        }
    }
}
