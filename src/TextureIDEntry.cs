/// <summary>
/// One row of UIItemIconFactory's icon table: an item id, its sprite name, and the price category and count
/// that the factory fills in.
/// </summary>
[System.Serializable]
public class TextureIDEntry
{
    public int id;
    public string spriteName;
    public int Prices;
    public int count;
}
