/// <summary>
/// An empty class with no constants or members.
/// </summary>
public class Boss01Consts
{
}
