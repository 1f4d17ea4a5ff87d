/*
 * Tests the wall scene that Host.Start(1) sets up. Pointer clicks cast a ray that paints holes
 * into a 32×32 mask on the wall's material, or repairs them while shift is held. The wall's
 * LineRenderer shows the ray from the gun to the hit point, a and d turn the wall, and space fires
 * bullets that become triggers near a hole. Each test reads the mask, the beam positions and the
 * spawned bullets by name after running Host.Do commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HolesTests
{
    public HolesTests()
    {
        Host.Start(1);
    }

    static GameObject Wall => GameObject.Find("Wall");
    /// <summary>
    /// In this mask, black marks a hole and white marks solid wall.
    /// </summary>
    static Texture2D Mask => (Texture2D)Wall.GetComponent<Renderer>().material.GetTexture("_SliceGuide");
    static Vector3[] Beam => Wall.GetComponent<LineRenderer>().positions;
    static GameObject[] Bullets => GameObject.scene.Where(g => g.name == "Bullet(Clone)").ToArray();

    static void Paint(string at)
    {
        // Holding mouse0 for one frame gives a single paint step at that pointer position.
        Host.Do("mouse " + at);
        Host.Do("press mouse0");
        Host.Do("frame 1");
        Host.Do("release mouse0");
    }

    [Fact]
    public void AHeldClickPaintsAHoleWhereTheRayHitsAndShiftRepairsIt()
    {
        Assert.Equal((32, 32), (Mask.width, Mask.height));
        Assert.Contains("Wall: 0 painted pixels in the mask", Host.Do("screen"));

        Paint("0.05 0.05");
        Assert.Equal(Color.black, Mask.GetPixel(16, 16));
        Assert.Contains("Wall: 1 painted pixels in the mask", Host.Do("screen"));
        // The beam starts at the gun below the origin and ends at the hit on the wall at depth 5.
        Assert.Equal("(0, -0.2, 0) (0.05, 0.05, 5)", string.Join(" ", Beam));

        Host.Do("press leftshift");
        Paint("0.05 0.05");
        // With shift held, the same click turns the hole pixel back to white.
        Assert.Equal(Color.white, Mask.GetPixel(16, 16));
    }

    [Theory]
    [InlineData("a", 5.69f)]
    [InlineData("d", 4.31f)]
    public void AAndDRotateTheWallThirtyDegreesASecond(string key, float hitDepth)
    {
        Host.Do("press " + key);
        Host.Do("frame 50");
        Host.Do("release " + key);
        Paint("0.05 1.2");
        Assert.Equal(Color.black, Mask.GetPixel(16, 29));
        // The two depths lie 0.69 on either side of the unturned wall's 5, so a and d tilt the
        // wall in opposite directions.
        Assert.Equal(hitDepth, Beam[1].z, 0.01f);
    }

    [Fact]
    public void NothingIsPaintedOffTheWallNorRepairedOnSolidWall()
    {
        Paint("5 5");
        // A ray that misses the wall leaves both beam ends at zero.
        Assert.Equal("(0, 0, 0) (0, 0, 0)", string.Join(" ", Beam));
        Host.Do("press leftshift");
        Paint("0.05 0.05");
        // Repairing over solid wall also draws no beam and changes no pixel.
        Assert.Equal("(0, 0, 0) (0, 0, 0)", string.Join(" ", Beam));
        Assert.Contains("Wall: 0 painted pixels in the mask", Host.Do("screen"));
    }

    [Fact]
    public void AnotherObjectInFrontOfTheWallIsNotPaintedAndLetsBulletsBy()
    {
        var crate = new GameObject("Crate", typeof(MeshCollider), typeof(Renderer));
        crate.transform.position = new Vector3(0, 0, 2);
        crate.GetComponent<Renderer>().material = new Material();
        Paint("0 0");
        Assert.Contains("Wall: 0 painted pixels in the mask", Host.Do("screen"));
        Host.Do("press space");
        Host.Do("frame 50");
        // The crate at z 2 stops the ray but not the bullet, which passes it and halts at 4.9,
        // just short of the unholed wall.
        Assert.Equal(4.9f, Assert.Single(Bullets).transform.position.z, 0.001f);
    }

    [Fact]
    public void SpaceShootsOneBulletForwardAtFiveUnitsASecond()
    {
        Host.Do("press space");
        Host.Do("frame 1");
        GameObject bullet = Assert.Single(Bullets);
        Assert.Equal(5, bullet.GetComponent<Rigidbody>().velocity.z);
        Host.Do("frame 10");
        Assert.Single(Bullets);
        // At five units a second, z 1 means 0.2 seconds of travel.
        Assert.Equal(1, bullet.transform.position.z, 0.001f);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ABulletNearAHoleBecomesATrigger(bool hole)
    {
        if (hole) Paint("0 0");
        Host.Do("press space");
        Host.Do("frame 50");
        // Without a hole, the bullet keeps a solid collider.
        Assert.Equal(hole, Assert.Single(Bullets).GetComponent<Collider>().isTrigger);
    }
}
