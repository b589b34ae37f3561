/// <summary>
/// The chosen driver, 1..5. No screen here sets it, so the first driver stands.
/// </summary>
public class PersonSelection
{
	public static int bus = 1;
}
