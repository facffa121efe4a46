using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArrayToolsTests
{
    // Index of the smallest, second smallest, biggest and second biggest element.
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

    // The "second" helpers give 0 for fewer than two elements; on ties the extreme is the first
    // of the tied and the second the other.
    [Fact]
    public void SecondHelpersOnShortArraysAndTies()
    {
        Assert.Equal(0, ArrayTools.indexOfSecondSmallestElement(new double[] { 7 }));
        Assert.Equal(0, ArrayTools.indexOfSecondBiggestElement(new int[0]));
        Assert.Equal(1, ArrayTools.indexOfSmallestElement(new double[] { 3, 1, 1 }));
        Assert.Equal(2, ArrayTools.indexOfSecondSmallestElement(new double[] { 3, 1, 1 }));
        Assert.Equal(1, ArrayTools.indexOfBiggestElement(new int[] { 2, 5, 5 }));
        Assert.Equal(2, ArrayTools.indexOfSecondBiggestElement(new int[] { 2, 5, 5 }));
    }
}
