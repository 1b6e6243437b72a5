// Stand-in for UniRate: plain; it only says that it would ask the player for a rating.
using System;

public class UniRate
{
    public static readonly UniRate Instance = new UniRate();
    public void RateIfNetworkAvailable() { Console.WriteLine("[unirate] asks for a rating"); }
}
