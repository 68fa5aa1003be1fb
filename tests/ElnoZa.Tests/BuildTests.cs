using Xunit;

namespace ElnoZa.Tests
{
	public class BuildTests
	{
		[Fact]
		public void UpdateWithoutChangesCallsNothing()
		{
			MelveRioController controller = new MelveRioController();
			Assert.Equal(0, controller.Update(new MelveRio(1), false, null));
		}
	}
}
