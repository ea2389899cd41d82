// One short test a job (shared/design.md section 6), each through the game as the host starts it.
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void TitleMenuMovesRunsAndQuits()
    {
        var game = new TestGame().Play("wait 1.5\nDownArrow\nwait 0.3\nUpArrow\nwait 0.3\nEscape\nwait 1\nReturn\nwait 1");
        Assert.Equal(new[] { "selected: Play", "selected: Settings", "selected: Play", "selected: Yes", "quit" },
            game.lines.FindAll(l => l.StartsWith("selected:") || l == "quit"));
    }
}
