/*
 * Runs Program.Main with scripted standard input and arguments, captures everything written to
 * standard output, and checks it line by line against expected screens and log messages. Each Run
 * redirects Console and calls Main, which resets the shared static state. A test that changes a
 * static flag such as Application.isEditor restores it, because later runs see it.
 */
using System;
using System.IO;
using Xunit;

public class Tests
{
    const string Prompt = "<#CE1A1A>Toque <#ef5222>aqui <#008780>para <#1A1ACE>desbloquear";
    const string White = "Color { r = 1, g = 1, b = 1, a = 1 }";
    /// <summary>
    /// Five white key Images, joined the way Play joins them.
    /// </summary>
    const string Unlocked = White + " | " + White + " | " + White + " | " + White + " | " + White;

    static string[] Run(string input, params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(input));
        Program.Main(args);
        // The output ends with a newline, so the last element is always "". That makes [^2] the
        // last screen printed.
        return output.ToString().Split(Environment.NewLine);
    }

    [Fact]
    public void SplashLoadsMainScreenWhichRequestsTheAdAndLocksTheKeys()
    {
        var lines = Run("");
        // The first line is "" because the splash Text starts with no text. The joined screen is
        // then "", which differs from the null that Main reset screen to, so it is printed.
        Assert.Equal(new[] { "", "Carregando", "Carregando 00%", "Carregando 50%", "Carregando 100%", " * RequestAD OK" }, lines[..6]);
        Assert.Equal(Unlocked + " | ", lines[6]);
        Assert.Equal(Prompt, lines[7]);
    }

    [Fact]
    public void ClosingTheAdUnlocksTheKeys()
    {
        var lines = Run("tap\nclose");
        Assert.Equal(new[] { " * AD Loaded", "Você Recebeu o Prêmio", Unlocked }, lines[^4..^1]);
    }

    [Fact]
    public void LeavingTheAdKeepsTheKeysLockedUntilItCloses()
    {
        var lines = Run("tap\nleave\nclose");
        Assert.Equal(new[] { " * AD Loaded", "<#ce1a1a>Assita a Propaganda", "Você Recebeu o Prêmio", Unlocked }, lines[^5..^1]);
    }

    [Fact]
    public void OfflineShowsNoInternetAndEachTapRequestsTheAdOnceMore()
    {
        var lines = Run("tap\ntap", "offline");
        Assert.Equal(Unlocked + " | <#ce1a1a>Sem Internet", lines[6]);
        // With offline set, each tap fails to load the ad and logs another request.
        Assert.Equal(new[] { Prompt, " * RequestAD OK", "<#ce1a1a>Sem Internet", " * RequestAD OK", "" }, lines[7..]);
    }

    [Theory]
    [InlineData(Unlocked)]
    [InlineData("<#ce1a1a>Sem Internet", "internet", "fechou")]
    [InlineData("<#ce1a1a>Assita a Propaganda", "fechou")]
    public void InTheEditorTheInspectorFlagsDecide(string screen, params string[] flags)
    {
        UnityEngine.Application.isEditor = true;
        try
        {
            // The theory's flags set the main manager's private fields, and isEditor decides
            // whether they take effect.
            Assert.Equal(screen, Run("tap", flags)[^2]);
        }
        finally
        {
            UnityEngine.Application.isEditor = false;
        }
    }

    [Fact]
    public void PressingAnUnlockedKeyTurnsItGreyUntilReleased()
    {
        var lines = Run("tap\nclose\npress 2\nrelease 2");
        // [^3] is the screen after press 2, and element 2 of it is the third key.
        Assert.Equal("Color { r = 0.5, g = 0.5, b = 0.5, a = 1 }", lines[^3].Split(" | ")[2]);
        Assert.Equal(Unlocked, lines[^2]);
    }

    [Fact]
    public void EscapeQuitsBeforeTheNextLine()
    {
        Assert.DoesNotContain(" * AD Loaded", Run("esc\ntap"));
    }

    [Fact]
    public void ADestroyedAdIsNotShown()
    {
        var lines = Run("destroy\ntap");
        Assert.DoesNotContain(" * AD Loaded", lines);
        Assert.Equal(Prompt, lines[^2]);
    }
}
