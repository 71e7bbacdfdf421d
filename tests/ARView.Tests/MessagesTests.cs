/*
 * Checks that the already-mapped implementation message keeps its three parameter texts in the
 * order they were passed.
 */
using System.Linq;
using torneTec.SystemDesk.Components.ARView.Messages;
using Xunit;

namespace ARView.Tests
{
  public class MessagesTests
  {
    [Fact]
    public void ImplementationAlreadyMappedMessage_KeepsItsThreeTextsInOrder()
    {
      var message = ArViewMessages.ImplementationAlreadyMappedMessage("Impl", "BehaviorOld", "BehaviorNew");

      Assert.Equal(new[] { "Impl", "BehaviorOld", "BehaviorNew" }, message.Parameters.Select(p => p.Text));
    }
  }
}
