using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs at the table, played through the host's scenes and commands.
public class TableTests
{
	[Fact]
	public void PlayOpensTheTableWithTheFirstRunCredit()
	{
		Game game = new Game(null);
		string screen = game.Command("click PlayButton");
		Assert.Contains("== GameScene", screen);
		Assert.Contains("CreditAmount \"1000\"", screen);
		Assert.Contains("Max Bet Label \"1000\"", screen);
		Assert.Contains("stacks: ChipStack1 | ChipStack5", screen);
	}
}
