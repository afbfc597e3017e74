using System;
using FF;
using Xunit;

public class FFTests
{
    static double Value(string s, params Parameter[] p) => new Func(s).Complete(p);

    [Fact]
    public void ProductsComeBeforeSumsAndDifferences()
    {
        Assert.Equal(14, Value("2+3*4"));
        Assert.Equal("(2+(3*4))", new Func("2+3*4").Debag());
        Assert.Equal(3, Value("1+2*3-4"));
        Assert.Equal("((1+(2*3))-4)", new Func("1+2*3-4").Debag());
    }

    [Fact]
    public void MinusAndDivideGoLeftToRight()
    {
        Assert.Equal(5, Value("8-2-1"));
        Assert.Equal(1, Value("8/4/2"));
    }

    [Fact]
    public void FunctionsOfOneAndTwoArguments()
    {
        Assert.Equal(8, Value("pow(2,3)"));
        Assert.Equal(Math.PI / 2, Value("pi(0,1)"), 10);
        Assert.Equal(2, Value("trunc(2.7)"));
        Assert.Equal(4, Value("abs(0-4)"));
    }

    [Fact]
    public void VariablesComeFromTheParametersGiven()
    {
        Assert.Equal(10, Value("x*2", new Parameter("x", 5)));
        // A name that begins like a function is a variable where no '(' follows.
        Assert.Equal(3, Value("sine+1", new Parameter("sine", 2)));
    }

    [Fact]
    public void SecondArgumentExpressionsAndSqr()
    {
        Assert.Equal(4, Value("pow(2,3-1)"));
        Assert.Equal(8, Value("pow(2,6/2)"));
        Assert.Equal(9, Value("sqr(3)"));
    }
}
