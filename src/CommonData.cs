using UnityEngine;

public class CommonData
{
	/// <summary>
	/// Each whole number from min to max once, in shuffled order (Fisher-Yates with UnityEngine.Random).
	/// </summary>
	public static int[] generateRandomNumbers(int min, int max)
	{
		int[] numbers = new int[max - min + 1];
		for (int i = 0; i < numbers.Length; i++)
		{
			numbers[i] = min + i;
		}
		for (int i = numbers.Length - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int swap = numbers[i];
			numbers[i] = numbers[j];
			numbers[j] = swap;
		}
		return numbers;
	}
}
