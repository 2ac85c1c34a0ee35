using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Shuffles the hidden objects of a game, so each round asks for them in another order.
/// </summary>
public static class Randomness {

	static System.Random random = new System.Random();

	public static Dictionary<string, string> ShuffleStringsDictionary(Dictionary<string, string> dictionary)
	{
		return dictionary.OrderBy(pair => random.Next()).ToDictionary(pair => pair.Key, pair => pair.Value);
	}
}
