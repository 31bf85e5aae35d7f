namespace de_rentarix_find2bix
{
  /// <summary>
  /// A file or directory entry of the result list: its path and its size as display text.
  /// </summary>
  public class FoDEntry
  {
    public string Path { get; set; }
    public string Size { get; set; }
  }
}
