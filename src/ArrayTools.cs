using UnityEngine;

public class ArrayTools : MonoBehaviour
{
    public static int indexOfSmallestElement(double[] array)
    {
        int index = 0;
        for (int i = 1; i < array.Length; ++i)
        {
            if (array[i] < array[index])
            {
                index = i; // This is an index, not a value
            }
        }
        return index; // But this is still an index, not the value
    }

    public static int indexOfSecondSmallestElement(double[] array)
    {
        int smallestIndex = -1;
        int secondSmallestIndex = -1;

        // Need to handle couple of edge-cases
        if (array.Length < 2)
        {
            return 0; // We should better raise an exception, rather than return incorrect result 
        }

        if (array[0] < array[1])
        {
            smallestIndex = 0;
            secondSmallestIndex = 1;
        }
        else
        {
            smallestIndex = 1;
            secondSmallestIndex = 0;
        }

        for (int i = 2; i < array.Length; ++i)
        {
            if (array[i] < array[smallestIndex])
            {
                secondSmallestIndex = smallestIndex;
                smallestIndex = i;
            }
            else if (array[i] < array[secondSmallestIndex])
            {
                secondSmallestIndex = i;
            }
        }

        return secondSmallestIndex;

    }

    public static int indexOfBiggestElement(double[] array)
    {
        int index = 0;
        for (int i = 1; i < array.Length; ++i)
        {
            if (array[i] > array[index])
            {
                index = i; // This is an index, not a value
            }
        }
        return index; // But this is still an index, not the value
    }

    public static int indexOfSecondBiggestElement(double[] array)
    {
        int biggestIndex = -1;
        int secondBiggestIndex = -1;

        // Need to handle couple of edge-cases
        if (array.Length < 2)
        {
            return 0; // Can't handle that
        }

        if (array[0] > array[1])
        {
            biggestIndex = 0;
            secondBiggestIndex = 1;
        }
        else
        {
            biggestIndex = 1;
            secondBiggestIndex = 0;
        }

        for (int i = 2; i < array.Length; ++i)
        {
            if (array[i] > array[biggestIndex])
            {
                secondBiggestIndex = biggestIndex;
                biggestIndex = i;
            }
            else if (array[i] > array[secondBiggestIndex])
            {
                secondBiggestIndex = i;
            }
        }

        return secondBiggestIndex;
    }


    public static int indexOfSmallestElement(int[] array)
    {
        int index = 0;
        for (int i = 1; i < array.Length; ++i)
        {
            if (array[i] < array[index])
            {
                index = i; // This is an index, not a value
            }
        }
        return index; // But this is still an index, not the value
    }

    public static int indexOfSecondSmallestElement(int[] array)
    {
        int smallestIndex = -1;
        int secondSmallestIndex = -1;

        // Need to handle couple of edge-cases
        if (array.Length < 2)
        {
            return 0; // We should better raise an exception, rather than return incorrect result 
        }

        if (array[0] < array[1])
        {
            smallestIndex = 0;
            secondSmallestIndex = 1;
        }
        else
        {
            smallestIndex = 1;
            secondSmallestIndex = 0;
        }

        for (int i = 2; i < array.Length; ++i)
        {
            if (array[i] < array[smallestIndex])
            {
                secondSmallestIndex = smallestIndex;
                smallestIndex = i;
            }
            else if (array[i] < array[secondSmallestIndex])
            {
                secondSmallestIndex = i;
            }
        }

        return secondSmallestIndex;

    }

    public static int indexOfBiggestElement(int[] array)
    {
        int index = 0;
        for (int i = 1; i < array.Length; ++i)
        {
            if (array[i] > array[index])
            {
                index = i; // This is an index, not a value
            }
        }
        return index; // But this is still an index, not the value
    }

    public static int indexOfSecondBiggestElement(int[] array)
    {
        int biggestIndex = -1;
        int secondBiggestIndex = -1;

        // Need to handle couple of edge-cases
        if (array.Length < 2)
        {
            return 0; // Can't handle that
        }

        if (array[0] > array[1])
        {
            biggestIndex = 0;
            secondBiggestIndex = 1;
        }
        else
        {
            biggestIndex = 1;
            secondBiggestIndex = 0;
        }

        for (int i = 2; i < array.Length; ++i)
        {
            if (array[i] > array[biggestIndex])
            {
                secondBiggestIndex = biggestIndex;
                biggestIndex = i;
            }
            else if (array[i] > array[secondBiggestIndex])
            {
                secondBiggestIndex = i;
            }
        }

        return secondBiggestIndex;
    }
}
