/*
 * Checks that task texts fill the text table's format strings, that an unknown key returns itself,
 * and that the md5 helper returns lowercase hex.
 */
using Xunit;

public class TextTests
{
    [Fact]
    public void TaskTextsFillTheTablesFormatStrings()
    {
        Assert.Equal("Kill a Goblin", new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Goblin))).GetTaskString(false));
        Assert.Equal("Kill a level 4 Warlock (2)", new KillMonsterTask(4, 2, new TypeWrapper(typeof(Warlock))).GetTaskString(true));
    }

    [Fact]
    public void AMissingKeyComesBackAsItself()
    {
        Assert.Equal("No_Such_Key", TextManager.Text("No_Such_Key"));
    }

    [Fact]
    public void Md5IsLowercaseHex()
    {
        Assert.Equal("5d41402abc4b2a76b9719d911017c592", md5.MD5("hello"));
    }
}
