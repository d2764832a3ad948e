/// <summary>
/// The base of the objects that a report document (IFRDoc) holds and gives back by type and id.
/// </summary>
public class FRObject
{
    /// <summary>
    /// The object's id, by which the document gives it back (the id attribute of its element).
    /// </summary>
    public string ID { get; set; } = "";
}
