/*
 * Stand-in for the score asset's SumScore: the running score, which this game never adds to.
 */
public static class SumScore
{
	public static int Score;
}
