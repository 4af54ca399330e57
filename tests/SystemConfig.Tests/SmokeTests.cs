using Xunit;

namespace QuataTro.Config.Tests
{
  public class SmokeTests
  {
    [Fact]
    public void Builds()
    {
      Assert.NotNull(typeof(QuataTro.Config.SystemConfig.SystemConfig));
    }
  }
}
