/// <summary>
/// Loads startup data by running the biome, player, shop, block, mission and animal readers in that
/// order. It stops at the first reader that reports failure and returns false, so the later readers
/// do not run.
/// </summary>
public class DataReader
{
    public static bool ReadInitialData()
    {
        if (!BiomeFileReader.SetBiomeAttribute())
        {
            return false;
        }
        if (!PlayerFileReader.SetPlayerAttribute())
        {
            return false;
        }
        if (!ShopFileReader.SetShopAttribute())
        {
            return false;
        }
        if (!BlockFileReader.SetBlockAttribute())
        {
            return false;
        }
        if (!MissionFileReader.SetMissionAttribute())
        {
            return false;
        }
        if (!AnimalFileReader.SetAnimalAttribute())
        {
            return false;
        }
        return true;
    }
}
