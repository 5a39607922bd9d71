using Xunit;
public class Placeholder { [Fact] public void T() { Assert.True(true); } }
