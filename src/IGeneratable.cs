/// <summary>
/// An item the random generators place; OnGenerated runs each time it is generated.
/// </summary>
public interface IGeneratable
{
    void OnGenerated();
}
