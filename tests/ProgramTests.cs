/*
 * xUnit checks of Program: addition is expected to wrap on overflow, and post creation against a
 * running local WordPress site to return 1 with the right password and 0 with a wrong one.
 */
#:package xunit.v3@3.2.2
#:project ../src/WordPressTest.csproj
#:property PublishAot=false
using WordPressTest;
using Xunit;

public class Tests
{
    [Fact]
    public void AddsAndWrapsOnOverflow()
    {
        Assert.Equal(5, Program.CSharpADDsample(2, 3));
        // 2147483647 + 1 gives -2147483648, so the test expects unchecked arithmetic rather than
        // an OverflowException.
        Assert.Equal(int.MinValue, Program.CSharpADDsample(int.MaxValue, 1));
    }

    [Fact]
    public void CreatesPostOnlyWithTheRightPassword()
    {
        Assert.Equal(1, Program.CreatePosttest("http://localhost:8080", "demouser", "demopwd"));
        Assert.Equal(0, Program.CreatePosttest("http://localhost:8080", "demouser", "wrong"));
    }
}
