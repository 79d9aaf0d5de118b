using Xunit;

/// <summary>
/// The travel jobs of the game scene, each played through the start: the overview map, the compass and the music.
/// </summary>
public class TravelTests : GameTest
{
    [Fact]
    public void TheMapButtonShowsTheMapThatDragsTurnAndTheJoystickMoves()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic map = device.Find("MapCon");
            Assert.False(map.gameObject.activeSelf);
            device.Do("tap NewUIPlaying.SwitchMap");
            Assert.True(map.gameObject.activeSelf);
            float yaw = map.cameraHolder.eulerAngles.y;
            float x = map.Campos.position.x;
            device.Do("drag 640 360 900 360 10");
            Assert.NotEqual(yaw, (float)map.cameraHolder.eulerAngles.y);
            device.Do("stick 1 0 30");
            Assert.True(map.Campos.position.x > x + 5f);
            device.Do("tap NewUIPlaying.SwitchMap");
            Assert.False(map.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheCompassInHandPointsAtTheWaypointThatAnIndicatorSet()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            dynamic world = Play.World(device);
            world.itemPackage.AddItem(347, 1);
            world.itemPackage.AddItem(349, 2);
            Play.PutInHand(device, 349);
            device.Do("touch 640 360");
            dynamic red = device.Find("IndicatorManager").indicatorList[1];
            Assert.True(red.isActived);
            Assert.False(device.Find("IndicatorManager").indicatorList[0].isActived);
            Assert.Equal((float)world.obleTro_Man.pos.z, (float)red.showPosition.y, 2);

            // Walked away, the player holds the compass: the red arrow points back (behind him).
            device.Do("stick 0 1 40");
            Assert.True((float)world.obleTro_Man.pos.z > (float)red.showPosition.y + 2f);
            dynamic compass = device.Find("Compass");
            Assert.False(compass.gameObject.activeSelf);
            Play.PutInHand(device, 347);
            Assert.True(compass.gameObject.activeSelf);
            Assert.True(compass.imgIndicator[1].enabled);
            Assert.False(compass.imgIndicator[0].enabled);
            Assert.InRange((float)compass.trIndicatorList[1].localEulerAngles.z, 160f, 200f);
            Play.PutInHand(device, 349);
            Assert.False(compass.gameObject.activeSelf);

            // With the Indicator setting off, the compass stays hidden.
            device.Do("tap GameSceneController.BackToTitle", "wait 5", "tap S_MenuSettings.ChangeIndicator", "tap MenuSelect.Show",
                "tap UISelectWorldEntry#0.ButtonClick", "wait loaded");
            Play.PutInHand(device, 347);
            Assert.False(device.Find("Compass").gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheGameMusicPlaysInTheWorldOnlyWithTheMusicSettingOn()
    {
        using (Device device = new Device())
        {
            Play.EnterNewWorld(device, true);
            Assert.True(device.Find("AudioManager").backgroundMusic.isPlaying);
            device.Do("tap GameSceneController.BackToTitle", "wait 5", "tap S_MenuSettings.SwitchMusic", "tap MenuSelect.Show",
                "tap UISelectWorldEntry#0.ButtonClick", "wait loaded");
            Assert.False(device.Get("GlobalData.musicSwitch"));
            Assert.False(device.Find("AudioManager").backgroundMusic.isPlaying);
        }
    }
}
