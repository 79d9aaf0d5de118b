/*
 * Builds a shop near a player position and a river foothold at it, storing each returned chunk
 * once in populatedChunks; the seeded Random makes the offsets and the shop's last argument (0–4)
 * repeat for the same seed.
 */
using System.Collections.Generic;

using UnityEngine;

public class BaseCampGenerator
{
    private System.Random random;

    public List<Chunk> populatedChunks = new List<Chunk>();

    private readonly RiverFootholdGenerator riverFootholdGenerator;
    private readonly ShopGenerator shopGenerator;

    public BaseCampGenerator(Map worldData, int seed)
    {
        random = new System.Random(seed);
        shopGenerator = new ShopGenerator(worldData);
        riverFootholdGenerator = new RiverFootholdGenerator(worldData);
    }

    public void GenerateBuildings(Vector3 playerPos)
    {
        Vector3i playerPosInt = (Vector3i)playerPos;
        int worldXOffset = random.Next(-8, 8);
        int worldZOffset = random.Next(-8, 8);
        // Next(−8,8) yields −8 to 7. Adding the sign times five pushes the offset away from the
        // player, to −13..−6 or 5..12; Mathf.Sign(0) is 1, so a draw of 0 becomes 5, and −3
        // becomes −8.
        worldXOffset += (int)Mathf.Sign(worldXOffset) * 5;
        worldZOffset += (int)Mathf.Sign(worldZOffset) * 5;
        Chunk chunk = this.shopGenerator.GenerateBuilding(playerPosInt.x + worldXOffset, playerPosInt.y, playerPosInt.z + worldZOffset, random.Next(0, 5));
        if (chunk != null && !populatedChunks.Contains(chunk))
        {
            populatedChunks.Add(chunk);
        }
        chunk = this.riverFootholdGenerator.GenerateBuilding(playerPosInt.x, playerPosInt.y, playerPosInt.z, 0);
        if (chunk != null && !populatedChunks.Contains(chunk))
        {
            populatedChunks.Add(chunk);
        }
    }
}
