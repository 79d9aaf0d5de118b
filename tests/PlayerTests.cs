using Xunit;

/// <summary>
/// The player's own jobs in a world, played with the fingers on the screen: moving, flying, digging, placing, using.
/// </summary>
public class PlayerTests : GameTest
{
    private const int STONE = 4;
    private const int WATER_BUCKET = 15;
    private const int WATER_STILL = 15;
    private const int LADDER = 49;
    private const int PICKAXE = 291;

    [Fact]
    public void TheJoystickWalksTheJumpButtonJumpsWaterHoldsUpAndALadderClimbs()
    {
        int[] feet;
        int[] ahead;
        using (Device device = Play.EnterOpenGround(out feet, out ahead))
        {
            dynamic player = Play.World(device).obleTro_Man;
            device.Do("press UIPlayingJumpButtonEvent");
            Assert.True(player.pos.y > feet[1] + 0.5f);
            device.Do("wait 30");
            Assert.Equal(feet, Play.Feet(device));

            // Ahead a pool two deep (a stone beside it holds its upper water), then two ladders against a wall two high.
            dynamic package = Play.World(device).itemPackage;
            package.AddItem(PICKAXE, 1);
            package.AddItem(STONE, 10);
            package.AddItem(WATER_BUCKET, 2);
            package.AddItem(LADDER, 10);
            int[] side = { ahead[1], -ahead[0] };
            int[] pool = { feet[0] + ahead[0], feet[1] - 1, feet[2] + ahead[1] };
            int[] ladder = { feet[0] + 2 * ahead[0], feet[1], feet[2] + 2 * ahead[1] };
            int[] wall = { feet[0] + 3 * ahead[0], feet[1], feet[2] + 3 * ahead[1] };
            Play.PutInHand(device, STONE);
            Play.TouchTop(device, pool[0] + side[0], pool[1], pool[2] + side[1]);
            Play.TouchTop(device, wall[0], wall[1] - 1, wall[2]);
            Play.TouchTop(device, wall[0], wall[1], wall[2]);
            Play.PutInHand(device, LADDER);
            Play.TouchFront(device, wall[0], wall[1], wall[2], ahead);
            Play.TouchFront(device, wall[0], wall[1] + 1, wall[2], ahead);
            Play.PutInHand(device, PICKAXE);
            Play.TouchTop(device, pool[0], pool[1], pool[2], 20);
            Play.PutInHand(device, WATER_BUCKET);
            Play.TouchFront(device, ladder[0], ladder[1] - 1, ladder[2], ahead);
            Play.PutInHand(device, WATER_BUCKET);
            Play.TouchSide(device, pool[0] + side[0], pool[1] + 1, pool[2] + side[1], new[] { -side[0], -side[1] });
            Assert.Equal(WATER_STILL, Play.BlockAt(device, pool[0], pool[1], pool[2]));
            Assert.Equal(WATER_STILL, Play.BlockAt(device, pool[0], pool[1] + 1, pool[2]));
            Assert.Equal(LADDER, Play.BlockAt(device, ladder[0], ladder[1] + 1, ladder[2]));

            // The joystick walks into the pool; held down there, the jump button swims up.
            Play.Aim(device, feet[0] + 0.5f + ahead[0] * 10, feet[1] + 1.6f, feet[2] + 0.5f + ahead[1] * 10);
            device.Do("stick 0 1 6", "wait 30");
            Assert.Equal(pool, Play.Feet(device));
            Assert.True(player.isOnWater);
            device.Do("press UIPlayingJumpButtonEvent 20");
            Assert.True(player.pos.y > pool[1] + 0.5f);

            // Walking on, out of the water and up the ladders onto the wall, which no jump reaches.
            bool hasClimbed = false;
            for (int i = 0; i < 20 && player.pos.y < feet[1] + 2; i++)
            {
                device.Do("stick 0 1 2");
                hasClimbed |= player.isInLadder;
            }
            Assert.True(hasClimbed);
            Assert.True(player.pos.y >= feet[1] + 2);
        }
    }
}
