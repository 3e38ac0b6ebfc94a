using System.Collections.Generic;
using System.Linq;
using Datatypes;
using UnityEngine;
using Xunit;

// The scene lives in the engine stand-in's static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    /// <summary>
    /// xUnit makes a new instance for each test, so this initializer clears the engine and rebuilds
    /// the scene before every test.
    /// </summary>
    readonly PlayerController player = Example.BuildScene();

    static GameObject[] Blocks() => GameObject.FindGameObjectsWithTag("Resource");

    /// <summary>
    /// Every active block must lie within the given x range and within -50..49 on y.
    /// </summary>
    static void AssertAllIn(float from, float to) => Assert.All(Blocks(), b => {
        Assert.InRange(b.transform.position.x, from, to);
        Assert.InRange(b.transform.position.y, -50, 49);
    });

    [Fact]
    public void StartHidesTheTemplateAndFillsChunkZeroWithHalfItsCells() {
        // The first frame runs Start, so the template is hidden and chunk zero is filled.
        Engine.Frame();
        Assert.DoesNotContain(player.blockList[0], Blocks());
        // Chunk zero spans -50..49 on both axes, 10000 cells; about half should hold a block.
        Assert.InRange(Blocks().Length, 4500, 5500);
        AssertAllIn(-50, 49);
        Assert.All(Blocks(), b => {
            Assert.Equal((int)b.transform.position.x, b.transform.position.x);
            Assert.Equal((int)b.transform.position.y, b.transform.position.y);
            Assert.Equal(3, b.GetComponent<BlockBreaknessScript>().GetLives());
        });
    }

    [Fact]
    public void KeysSetSpeedAndFacingAndSpeedFallsByOnePointFive() {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Velocity is compared to four decimal places.
        void Check(float vx, float vy, Rotation facing, bool flipX) {
            Assert.Equal(vx, body.velocity.x, 4);
            Assert.Equal(vy, body.velocity.y, 4);
            Assert.Equal(facing, player.GetRotation());
            Assert.Equal(flipX, player.GetComponent<SpriteRenderer>().flipX);
        }
        Engine.Frame(KeyCode.D);
        // D sets x speed to 5, and the same frame divides it by 1.5, giving about 3.33.
        Check(5 / 1.5f, 0, Rotation.Right, false);
        Assert.True(player.transform.position.x > 0);
        Engine.Frame(KeyCode.A);
        Check(-5 / 1.5f, 0, Rotation.Left, true);
        Engine.Frame(KeyCode.W);
        // W sets y to 3.33 while the old x speed only decays: -3.33 / 1.5 = -2.22.
        Check(-5 / 1.5f / 1.5f, 5 / 1.5f, Rotation.Up, true);
        Engine.Frame(KeyCode.S);
        Check(-5 / 1.5f / 1.5f / 1.5f, -5 / 1.5f, Rotation.Down, true);
        // All four keys at once set no speed: both axes only decay and the facing stays Down.
        Engine.Frame(KeyCode.W, KeyCode.S, KeyCode.D, KeyCode.A);
        Check(-5 / 1.5f / 1.5f / 1.5f / 1.5f, -5 / 1.5f / 1.5f, Rotation.Down, true);
    }

    [Fact]
    public void EachChunkIsFilledOnceAndCellMinus50IsInChunkZero() {
        // At -49 the player is still in chunk zero, so only that chunk's range may hold blocks.
        player.transform.position = new Vector3(-49, 0, 0);
        Engine.Frame();
        AssertAllIn(-50, 49);
        player.transform.position = new Vector3(48, 0, 0);
        // One frame near the edge must add blocks in chunk one, at x 50..149.
        Engine.Frame(KeyCode.D);
        AssertAllIn(-50, 149);
        Assert.Contains(Blocks(), b => b.transform.position.x >= 50);
        int count = Blocks().Length;
        // A further frame there adds no blocks, so a chunk is filled only once.
        Engine.Frame(KeyCode.D);
        Assert.Equal(count, Blocks().Length);
    }

    [Fact]
    public void SpaceHitsTheFacedBlockOnceAKeyPressUntilItBreaks() {
        Engine.Frame();
        // The second frame starts the scripts on the blocks created by the first.
        Engine.Frame();
        GameObject target = Blocks()[0];
        BlockBreaknessScript block = target.GetComponent<BlockBreaknessScript>();
        Color Colour() => target.GetComponent<SpriteRenderer>().color;
        player.transform.position = target.transform.position;
        // A hit takes one life and sets green and blue to 0.05.
        Engine.Frame(KeyCode.Space);
        Assert.Equal(2, block.GetLives());
        Assert.Equal(0.05f, Colour().g, 4);
        Assert.Equal(0.05f, Colour().b, 4);
        Assert.Single(Blocks(), b => b.GetComponent<BlockBreaknessScript>().GetLives() < 3);
        // Space still held is not a new key press, so lives stay at 2 while the colour rises to
        // 0.1.
        Engine.Frame(KeyCode.Space);
        Assert.Equal(2, block.GetLives());
        Assert.Equal(0.1f, Colour().g, 4);
        for (int i = 0; i < 20; i++) Engine.Frame();
        Assert.Equal(1, Colour().g);
        // Moving one cell left and facing right aims at the same block again.
        player.transform.position.x -= 1;
        Engine.Frame(KeyCode.D, KeyCode.Space);
        Assert.Equal(1, block.GetLives());
        // A frame without Space lets the next Space count as a new press.
        Engine.Frame();
        Engine.Frame(KeyCode.Space);
        Assert.DoesNotContain(target, Blocks());
    }

    [Fact]
    public void CameraKeepsOneOver105OfItsGap() {
        Transform cam = player.GetComponent<CameraController>().cam.transform;
        // With the player at the origin, the camera keeps 20/21 of its gap on x and y: 10.5
        // becomes 10, -21 becomes -20, while z is set to -10.
        cam.position = new Vector3(10.5f, -21, 3);
        Engine.Frame();
        Assert.Equal(10, cam.position.x, 4);
        Assert.Equal(-20, cam.position.y, 4);
        Assert.Equal(-10, cam.position.z);
    }
}

public class DatatypesTests {
    [Fact]
    public void InventoryKeepsSlotsZeroToFourOnly() {
        PlayerInventory inventory = new PlayerInventory();
        Item[] items = Enumerable.Range(0, 6).Select(i => new Item { count = i }).ToArray();
        // Slot 5 is outside the kept range, so its item is not stored.
        for (int i = 0; i < 6; i++) inventory.SetItemAt(i, items[i]);
        Assert.Equal(items.Take(5), Enumerable.Range(0, 5).Select(inventory.GetItemAt));
        Item outside = inventory.GetItemAt(5);
        Assert.NotSame(items[5], outside);
        // Each read outside the range gives a new item with count 1 and no item set.
        Assert.NotSame(outside, inventory.GetItemAt(-1));
        Assert.Equal(1, outside.count);
        Assert.Null(outside.item);
    }

    [Fact]
    public void MoveStepsTowardTheFacing() {
        Vector2 start = new Vector2(1, 1);
        Assert.Equal(new Vector2(1, 3), Modifiler.Move(start, Rotation.Up, 2));
        Assert.Equal(new Vector2(1, 0), Modifiler.Move(start, Rotation.Down));
        Assert.Equal(new Vector2(2, 1), Modifiler.Move(start, Rotation.Right));
        Assert.Equal(new Vector2(0, 1), Modifiler.Move(start, Rotation.Left));
        Assert.Equal(start, Modifiler.Move(start, Rotation.Unrotated));
    }

    [Fact]
    public void RoundGivesTheCellThatHoldsThePoint() {
        // Rounding goes down, not toward zero: -0.5 gives -1 and 2.9 gives 2.
        Assert.Equal(new Vector2(-1, 2), Modifiler.Round(new Vector2(-0.5f, 2.9f)));
    }

    [Fact]
    public void Project3Dto2DDropsZAndGivesZeroOffThePlane() {
        Vector3 point = new Vector3(1, 2, 3);
        Assert.Equal(new Vector2(1, 2), Modifiler.Project3Dto2D(point));
        // A plane matching z gives x and y; any other plane gives zero.
        Assert.Equal(new Vector2(1, 2), Modifiler.Project3Dto2D(point, 3));
        Assert.Equal(Vector2.zero, Modifiler.Project3Dto2D(point, 0));
    }

    [Fact]
    public void PointIsAChunkKeyAndFieldIsEqualByItsObject() {
        List<Point> chunks = new List<Point> { new Point(1, 2) };
        Assert.Contains(new Point(1, 2), chunks);
        Assert.DoesNotContain(new Point(2, 1), chunks);
        Assert.NotEqual(new Point(1, 2).GetHashCode(), new Point(2, 1).GetHashCode());
        Assert.Equal("1:2", new Point(1, 2).ToString());
        GameObject g = new GameObject("g");
        Assert.Equal(new Field { field = g }, new Field { field = g });
        Assert.NotEqual(new Field { field = g }, new Field { field = new GameObject("g") });
    }
}
