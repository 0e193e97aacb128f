/*
 * Checks that a quit published before InputController.Run starts makes Run return, waiting at most
 * five seconds so that a loop that never ends fails the test instead of hanging it.
 */
namespace PatrullaAguila.Tests
{
    using System.Threading.Tasks;
    using SdlDotNet;
    using Xunit;

    public class QuitTests
    {
        [Fact]
        public void PublishedQuitEndsTheInputLoop()
        {
            EventManager eventManager = new EventManager();
            InputController inputController = new InputController(eventManager);

            eventManager.Publish(new QuitEventArgs());

            Assert.True(Task.Run(inputController.Run).Wait(5000));
        }
    }
}
