/// <summary>
/// A static kill count, kept across level loads; tests reset it.
/// </summary>
public class Stats {

    public static int ENEMIES_KILLED = 0;
}
