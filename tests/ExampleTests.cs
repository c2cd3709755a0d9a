/*
 * Runs the Example program's entry point once and captures all it writes to the console. Each case
 * then checks that an expected line appears in that output, followed by a newline.
 */
using System.Reflection;
using Xunit;

public class ExampleTests
{
	static readonly string output = Run();

	static string Run()
	{
		var writer = new StringWriter();
		Console.SetOut(writer);
		Assembly.Load("Example").EntryPoint.Invoke(null, [null]);
		return writer.ToString();
	}

	[Theory]
	[InlineData("Launcher white: True")]
	[InlineData("Base launchers: 1, the base's: True")]
	[InlineData("Resolves beside one: False")]
	[InlineData("Missiles: 3 unvisited, 1 visited")]
	[InlineData("Missiles after flight: 0")]
	[InlineData("Fallout conditions beside: 15")]
	[InlineData("Loaded: 3 missiles, countdown 7525")]
	public void PrintsTheJobsResult(string line) => Assert.Contains(line + "\n", output);
}
