using System.Reflection;
using Xunit;

public class ExampleTests
{
	static readonly string output = Run();

	static string Run()
	{
		var writer = new StringWriter();
		Console.SetOut(writer);
		Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { null });
		return writer.ToString();
	}

	[Theory]
	[InlineData("Launcher white: True")]
	public void PrintsTheJobsResult(string line) => Assert.Contains(line + "\n", output);
}
