/*
 * Runs the game's scene objects through xUnit checks of pets, gifts, glamour, the pet wheel and
 * the unlocked indicator. Each test rebuilds the scene with Build, then advances time with
 * Player.Frame or GameScene.Run before reading component state. Objects are looked up by type, so
 * every check reads whatever the most recent Build created. Private fields are forced through
 * Player.Set so that drop outcomes do not depend on chance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine's stand-in holds one scene at a time.
public class GameTests
{
    /// <summary>
    /// Looks up through Object.FindObjectOfType, so it returns one object of type T, or null when
    /// none remains. Asserts such as Assert.Null(Find&lt;GiftDrop&gt;()) depend on that null.
    /// </summary>
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    static void Build()
    {
        // Seeding with 1 before building repeats the same random placements on every run, so the
        // range and count asserts give the same result each time.
        Random.InitState(1);
        GameScene.Build();
    }

    static void Start()
    {
        Build();
        // One 1/30 s frame runs after building, so the scene has been through a single frame
        // before a test starts asserting.
        Player.Frame(1 / 30f);
    }

    static GiftDropManager Drops()
    {
        Build();
        GiftDropManager drops = Find<GiftDropManager>();
        // Setting _dropChanceOutOf1 to 1 removes chance from drops, and the later tests expect a
        // GiftDrop within one second.
        Player.Set(drops, "_dropChanceOutOf1", 1f);
        return drops;
    }

    [Fact]
    public void BatTakesOffWhenTheCharacterComesNear()
    {
        Start();
        GameScene.Run(1);
        BatDaddyDisturbed bat = Find<BatDaddyDisturbed>();
        Assert.False(bat.enabled);
        Assert.True(bat.GetComponent<BatDaddyBehaviour>().enabled);
        Assert.True(bat.transform.position.y > 1.5f);
    }

    [Fact]
    public void BatKeepsHangingForAColliderOutOfReachOrOffItsMask()
    {
        Start();
        BatDaddyDisturbed bat = Find<BatDaddyDisturbed>();
        // A radius of 0.4 is checked first. The second half restores 1.5 but moves the body to x 8
        // on layer 5, and the bat must still be hanging.
        bat.checkRadius = 0.4f;
        GameScene.Run(1);
        Assert.True(bat.enabled);
        bat.checkRadius = 1.5f;
        GameScene.body.gameObject.layer = 5;
        GameScene.body.position = new Vector3(8, 0);
        Player.Frame(0.2f);
        Assert.True(bat.enabled);
    }

    [Fact]
    public void FrogHopsAlongAndMovesItsWaitPointAtDeath()
    {
        Start();
        FrogDaddyBehaviour frog = Find<FrogDaddyBehaviour>();
        frog.transform.position = new Vector3(1, 0);
        GameScene.Run(4);
        Assert.True(frog.transform.position.x >= 2);
        Character.script.Die();
        // Only the size of waitDistance is checked, because Mathf.Abs discards its sign.
        Assert.Equal(3, Mathf.Abs(frog.waitDistance));
    }

    [Fact]
    public void FrogWaitsForTheFirstStepHopsInPlaceWhenAheadAndIsForgottenWhenDestroyed()
    {
        Start();
        FrogDaddyBehaviour frog = Find<FrogDaddyBehaviour>();
        // Sixty frames of 1/30 s make two seconds, and the frog's y is checked every frame, not
        // just at the end.
        for (int i = 0; i < 60; i++)
        {
            Player.Frame(1 / 30f);
            Assert.Equal(0, frog.transform.position.y);
        }
        GameScene.Run(2.5f);
        Assert.Equal(30, frog.transform.position.x);
        // A localScale.x of -1 on the Anim child is how the test checks that the frog has turned
        // around.
        Assert.Equal(-1, frog.transform.Find("Anim").localScale.x);
        Object.Destroy(frog.gameObject);
        Character.script.Die();
        // After the frog is destroyed, Die leaves its waitDistance at 2.
        Assert.Equal(2, frog.waitDistance);
    }

    [Fact]
    public void GiftsDropAheadAndAreCollectedWhenPassed()
    {
        Start();
        GameScene.Run(20);
        Assert.True(Find<GiftManager>().giftsRegular > 0);
        Assert.Equal("explosion", Find<AudioSource>().clip.name);
        Assert.Equal(0.9f, Find<AudioSource>().volume);
    }

    [Fact]
    public void NoGiftsDropWhenThePlayerHasItAllOrFiftyGifts()
    {
        Drops();
        Find<GiftManager>().unlockedItems = 10;
        GameScene.Run(1);
        Assert.Null(Find<GiftDrop>());
        // Calling Drops again rebuilds the scene, so the 50-gift case does not inherit the
        // unlockedItems value of 10.
        Drops();
        Find<GiftManager>().giftsRegular = 50;
        GameScene.Run(1);
        Assert.Null(Find<GiftDrop>());
    }

    [Fact]
    public void GoldenDropsGiveGoldenGiftsAndPlacedGiftsGoBackWithTheManager()
    {
        // The golden chance is set on the manager that Drops returns, before any time passes.
        Player.Set(Drops(), "_goldChanceOutOf1", 1f);
        GameScene.Run(2);
        Assert.True(Find<GiftManager>().giftsGolden > 0);
        Assert.Equal(0, Find<GiftManager>().giftsRegular);
        GiftDropManager drops = Drops();
        GameScene.Run(1);
        Assert.True(Find<GiftDrop>());
        Object.Destroy(Find<FrogDaddyBehaviour>().gameObject);
        // With Character.script cleared, the scene still runs for one more second.
        Character.script = null;
        GameScene.Run(1);
        Object.Destroy(drops.gameObject);
        // Destroying the manager's object is expected to take the gifts it placed with it.
        Assert.Null(Find<GiftDrop>());
    }

    [Fact]
    public void GlamourLandsInItsAreaTurnedByQuarters()
    {
        Start();
        GlamourManager.script.AddGlamour(new Vector3(0, 5), 4, 2, GlamourManager.script.prefabGlamour);
        Transform glamour = Find<PoolItem>().transform;
        Assert.InRange(glamour.position.x, -2, 2);
        Assert.InRange(glamour.position.y, 4, 6);
        Assert.Equal(0, glamour.eulerAngles.z % 90);
    }

    [Fact]
    public void WheelShowsOnePetPerCostAndGreysThoseNotFound()
    {
        Start();
        Pet[] pets = GameScene.Pets();
        // Five pets are expected, and only the last three are greyed.
        Assert.Equal(new[] { false, false, true, true, true }, pets.Select(GameScene.Grey));
        Assert.IsType<BatDaddyBehaviour>(pets[4]);
        // When a pet has no Anim child, the ?. falls back to the pet object's own layer.
        Assert.All(pets, p => Assert.Equal(5, p.transform.Find("Anim")?.gameObject.layer ?? p.gameObject.layer));
        Assert.All(pets, p => Assert.Equal(18001, p.GetComponentsInChildren<SpriteRenderer>()[0].sortingOrder));
        // After SetPetsActive(false, 3), the first three pets stay active and the last two are
        // hidden.
        Find<PetWheelRender>().SetPetsActive(false, 3);
        Assert.Equal(new[] { true, true, true, false, false }, pets.Select(p => p.gameObject.activeSelf));
    }

    [Fact]
    public void WheelGreysNoPetOnceTodaysPurchaseIsBought()
    {
        Build();
        // Setting today's date as yyyy-MM-dd before the first frame lets the wheel see the
        // purchase when it sets itself up.
        Find<DailyQuestPurchase>().purchaseDate = System.DateTime.Today.ToString("yyyy-MM-dd");
        Player.Frame(1 / 30f);
        Assert.DoesNotContain(GameScene.Pets(), GameScene.Grey);
    }

    [Fact]
    public void WheelFrogKeepsStillUnderItsThresholdAndHopsBackPastIt()
    {
        Start();
        GameScene.Run(0.6f);
        var frogs = GameScene.Pets().OfType<FrogDaddyWheelBehaviour>();
        // At 0.6 s, each wheel frog's rotation must be 36 within 0.01. After a further 0.4 s it
        // must lie between 0 and 20.
        Assert.All(frogs, f => Assert.Equal(36, f.GetComponent<Rigidbody2D>().rotation, 0.01));
        GameScene.Run(0.4f);
        Assert.All(frogs, f => Assert.InRange(f.GetComponent<Rigidbody2D>().rotation, 0, 20));
        Assert.All(frogs, f => Assert.Null(f.transform.Find("Shadow")));
        Assert.All(frogs, f => Assert.False(f.GetComponent<FrogDaddyBehaviour>().enabled));
    }

    [Fact]
    public void IndicatorShowsTheUnlockedCountAtTheBottomCentre()
    {
        Start();
        Transform indicator = Find<UnlockedIndicator>().transform;
        Assert.Equal("3/10 Unlocked", indicator.Find("Text").GetComponent<TextMesh>().text);
        // The position is compared in its string form, so the formatting of the coordinates has to
        // match too.
        Assert.Equal("(0, -3.45)", indicator.position.ToString());
        Assert.Null(indicator.Find("FreeBanner"));
    }

    [Fact]
    public void IndicatorWithNoStaticsManagerStaysAsItIs()
    {
        Build();
        // Destroying these objects before the first frame leaves the indicator at the origin, with
        // both children kept.
        Object.Destroy(Find<StaticsManager>().gameObject);
        Object.Destroy(Find<PetWheelRender>().gameObject);
        Player.Frame(1 / 30f);
        Transform indicator = Find<UnlockedIndicator>().transform;
        Assert.Equal("(0, 0)", indicator.position.ToString());
        Assert.True(indicator.Find("Text") && indicator.Find("FreeBanner"));
    }

    [Fact]
    public void ResetRotationKeepsItsObjectUpright()
    {
        Start();
        GameScene.Run(1);
        Assert.Equal(0, GameScene.rotator.Find("Upright").eulerAngles.z);
    }

    [Fact]
    public void LocalPushHandlerIsOneAndroidHandler()
    {
        Assert.IsType<AndroidLocalPushHandler>(LocalPushHandler.GetInstance());
        // Two calls to GetInstance must return the same object.
        Assert.Same(LocalPushHandler.GetInstance(), LocalPushHandler.GetInstance());
    }
}
