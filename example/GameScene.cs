/*
 * Builds a play scene in code on the Player host and then drives it. Build clears the host, then
 * adds the managers, the character, a live frog and bat ahead of it, gift prefabs, a wheel holding
 * frog and bat prefabs, and an unlock indicator. Objects passed to Player.Prefab leave the scene,
 * so only copies of them ever update. Run moves the body and turns the rotator before each frame,
 * and Pets and Grey inspect the wheel. All of these need Build first, because they use the static
 * body and rotator.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: the one scene that the editor would hold, and the frames that the player runs,
/// with the character's body moved right (its legs' physics) and the wheel's rotator turned.
/// </summary>
public static class GameScene
{
    public static Transform body, rotator;

    public static void Build()
    {
        // Kills every object of an earlier Build and drops its coroutines and repeats, so Build
        // can run again on an empty scene.
        Player.Clear();
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<StaticsManager>().shaderCostumesLocked = new Shader();
        GameObject managers = new GameObject("Managers");
        GiftManager giftManager = managers.AddComponent<GiftManager>();
        giftManager.totalItems = 10;
        // Ten items with three unlocked leave GetAvailableItems at 7, so GetStatus gives 0.
        giftManager.unlockedItems = 3;
        managers.AddComponent<PoolManager>();
        managers.AddComponent<AnalyticsManager>();
        managers.AddComponent<AudioSource>();
        SoundLibManager sound = managers.AddComponent<SoundLibManager>();
        // With one player, Play's turn (_next + 1) % 1 always picks channel 0, whose AudioSource
        // is the one added above.
        sound.players = new[] { managers.AddComponent<SoundPlayer>() };
        sound.clips = new[] { new AudioClip { name = "explosion" } };
        GameObject dust = new GameObject("Dust");
        dust.AddComponent<Dust>();
        dust.AddComponent<SpriteRenderer>();
        managers.AddComponent<DustManager>().prefabDust = Player.Prefab(dust);
        managers.AddComponent<GlamourManager>().prefabGlamour = Player.Prefab(new GameObject("Glamour"));

        GameObject character = new GameObject("Character");
        body = Child(character, "Body", 0).transform;
        body.gameObject.AddComponent<Collider2D>();
        Character script = character.AddComponent<Character>();
        // Character.Awake reads body, and here Awake runs only at the first Player.Frame, after
        // this is set.
        script.body = body.gameObject;
        // _head is private, so it is written by reflection as the editor would.
        Player.Set(script, "_head", Child(body.gameObject, "Head", 2).transform);
        // The body starts at x 0 and Run moves it 10 a second, so it reaches the bat's x after 0.8
        // s and the frog's after 3 s.
        Frog().transform.position = new Vector3(30, 0);
        Bat().transform.position = new Vector3(8, 1);

        GiftDropManager drops = new GameObject("GiftDrops").AddComponent<GiftDropManager>();
        drops.prefabGiftRegular = Gift(GiftDrop.GiftType.STANDARD);
        drops.prefabGiftGolden = Gift(GiftDrop.GiftType.GOLDEN);

        GameObject wheel = new GameObject("Wheel");
        rotator = Child(wheel, "Rotator", 0).transform;
        Child(rotator.gameObject, "Upright", 3).AddComponent<ResetRotation>();
        PetWheelRender pets = wheel.AddComponent<PetWheelRender>();
        pets.questPurchase = wheel.AddComponent<DailyQuestPurchase>();
        pets.questPurchase.price.costAmount = 5;
        pets.questPurchase.petsFound = 2;
        pets.rotator = rotator;
        pets.frogPrefab = Player.Prefab(Frog()).GetComponent<FrogDaddyWheelBehaviour>();
        pets.batPrefab = Player.Prefab(Bat()).GetComponent<BatDaddyBehaviour>();
        pets.color = new Color(0.3f, 0.3f, 0.3f);

        GameObject indicator = new GameObject("UnlockedIndicator");
        Child(indicator, "Text", 0).AddComponent<TextMesh>();
        Child(indicator, "FreeBanner", 0);
        indicator.AddComponent<UnlockedIndicator>();
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 1 / 30f)
        {
            body.position += new Vector3(10 / 30f, 0);
            // 2 degrees a frame at 30 frames a second is 60 degrees a second, a full turn in 6 s.
            rotator.eulerAngles += new Vector3(0, 0, 2);
            Player.Frame(1 / 30f);
        }
    }

    /// <summary>
    /// Takes the direct children of the rotator and of the wheel, the rotator included; Where drops
    /// null and destroyed results through Object's bool conversion.
    /// </summary>
    public static Pet[] Pets() => rotator.Cast<Transform>().Concat(rotator.parent.Cast<Transform>()).Select(t => t.GetComponent<Pet>()).Where(p => p).ToArray();

    /// <summary>
    /// True when the first SpriteRenderer in the pet's tree has a live shader; a pet with no
    /// SpriteRenderer throws on [0].
    /// </summary>
    public static bool Grey(Pet pet) => pet.GetComponentsInChildren<SpriteRenderer>()[0].material.shader;

    static GameObject Frog()
    {
        GameObject frog = new GameObject("Frog");
        Rigidbody2D rigidbody = frog.AddComponent<Rigidbody2D>();
        GameObject anim = Child(frog, "Anim", 0);
        anim.AddComponent<SpriteRenderer>();
        Child(frog, "Shadow", 0).AddComponent<SpriteRenderer>();
        FrogDaddyAnimation animation = anim.AddComponent<FrogDaddyAnimation>();
        Player.Set(animation, "_rigidbody2D", rigidbody);
        FrogDaddyBehaviour run = frog.AddComponent<FrogDaddyBehaviour>();
        Player.Set(run, "_rigidbody2D", rigidbody);
        Player.Set(run, "_frogAnimation", animation);
        FrogDaddyWheelBehaviour wheel = frog.AddComponent<FrogDaddyWheelBehaviour>();
        Player.Set(wheel, "_rigidBody2D", rigidbody);
        Player.Set(wheel, "_frogAnimation", animation);
        return frog;
    }

    static GameObject Bat()
    {
        GameObject bat = new GameObject("Bat");
        bat.AddComponent<SpriteRenderer>();
        BatDaddyBehaviour behaviour = bat.AddComponent<BatDaddyBehaviour>();
        // Disabled, so Player.Frame runs its Awake but not Start or Update.
        behaviour.enabled = false;
        BatDaddyDisturbed disturbed = bat.AddComponent<BatDaddyDisturbed>();
        disturbed.checkRadius = 1.5f;
        Player.Set(disturbed, "_batDaddyBehaviour", behaviour);
        Player.Set(disturbed, "_moveDirection", bat.AddComponent<MoveDirection>());
        Player.Set(disturbed, "_circleMovement", bat.AddComponent<CircleMovement>());
        // Mask 1 is layer 0 alone, the layer every GameObject starts on.
        Player.Set(disturbed, "_layerMask", (LayerMask)1);
        return bat;
    }

    static GameObject Gift(GiftDrop.GiftType type)
    {
        GameObject gift = new GameObject(type.ToString());
        gift.AddComponent<GiftDrop>().type = type;
        Child(gift, "Check", 0);
        return Player.Prefab(gift);
    }

    static GameObject Child(GameObject parent, string name, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(0, y);
        return child;
    }
}
