using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArrayToolsTests
{
    // J19: index of the smallest, second smallest, biggest and second biggest element.
    [Fact]
    public void FindsTheIndexesOfTheExtremes()
    {
        double[] values = { 4.5, 1.5, 9.0, 3.0, 7.5 };
        Assert.Equal(1, ArrayTools.indexOfSmallestElement(values));
        Assert.Equal(3, ArrayTools.indexOfSecondSmallestElement(values));
        Assert.Equal(2, ArrayTools.indexOfBiggestElement(values));
        Assert.Equal(4, ArrayTools.indexOfSecondBiggestElement(values));
        int[] numbers = { 5, 8, 2, 9 };
        Assert.Equal(2, ArrayTools.indexOfSmallestElement(numbers));
        Assert.Equal(0, ArrayTools.indexOfSecondSmallestElement(numbers));
        Assert.Equal(3, ArrayTools.indexOfBiggestElement(numbers));
        Assert.Equal(1, ArrayTools.indexOfSecondBiggestElement(numbers));
    }
}
