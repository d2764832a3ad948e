/// <summary>
/// The base of the objects that a report document (IFRDoc) holds and gives back by type and id.
/// </summary>
public class FRObject
{
}
