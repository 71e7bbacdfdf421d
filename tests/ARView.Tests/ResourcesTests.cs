/*
 * Checks that a resource string gives the text expected from the built resources.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using Xunit;

namespace ARView.Tests
{
  public class ResourcesTests
  {
    [Fact]
    public void Strings_AreReadFromTheBuiltResources()
    {
      Assert.Equal("Locate", Resources.Locate);
    }
  }
}
