/// <summary>
/// Declares an empty public class with only a parameterless constructor.
/// </summary>
public class panelResfinder
{
    public panelResfinder()
    {
    }
}
