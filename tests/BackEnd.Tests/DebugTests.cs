/*
 * Checks debug output: the log and join helpers' exact text, and the Logger's timestamps, line
 * splitting and per-channel counts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DebugTests : GameTest
{
    [Fact]
    public void DebugHelpersFormatTheirValues()
    {
        d.LogError("a", 1);
        Assert.Equal("Error:  a 1", Engine.Logs.Last());
        // JoinString puts a space after every value, and gives an empty string for no values.
        Assert.Equal("1 a ", d.JoinString(1, "a"));
        Assert.Equal("", d.JoinString());
    }

    [Fact]
    public void LoggerStampsSplitsAndCountsPerChannel()
    {
        Scene.Build();
        Run("run 50");
        Logger logger = Object.FindObjectsOfType<Logger>().Single();
        logger.Add("AI", "a\nb");
        Assert.Matches(new Regex(@"^00[01]\.\d{3} \ta$"), logger.Lines[0].text);
        // Continuation lines are indented with tabs instead of a timestamp.
        Assert.Equal("\t\t\t\tb", logger.Lines[1].text);
        Logger.Channel channel = logger.GetChannel("AI".GetHashCode());
        Assert.Equal((2, false), (channel.lineCount, channel.enabled));
        Assert.Equal(0, logger.GetEnabledLineCount());
        logger.InitChannel("AI", true);
        logger.Add("AI", "c");
        // Once the channel is enabled, all three of its lines count, including those added while
        // disabled.
        Assert.Equal(3, logger.GetEnabledLineCount());
    }
}
