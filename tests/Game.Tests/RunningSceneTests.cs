/*
 * Drives the built scene in simulated time to check the running game: the camera and role
 * following the road and turning at its turn points, the opening camera clip's callbacks that
 * start the run (with the tutorial, paper-plane and level-story variants), and the pooled throwing
 * weapon. Each fact rebuilds the scene from a fresh environment through the startRun or heldWeapon
 * helpers, so no state carries from one fact to the next. The clock moves only through
 * Engine.Frame and Engine.Run, so every timing assertion counts simulated seconds. The weapon
 * facts reuse one pooled dart and re-arm it with Init before each throw.
 */
using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class RunningSceneTests
{
    /// <summary>
    /// Passes when the two vectors are less than 0.001 apart, so small float drift from per-frame
    /// movement does not fail a position or direction check.
    /// </summary>
    private static void near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + " but was " + actual);
    }

    /// <summary>
    /// Advances the simulation n fixed steps of 0.05 s each; the distance checks below count in
    /// these steps.
    /// </summary>
    private static void frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Frame(0.05f);
        }
    }

    // The start scene as the program builds it; the player's start plays the opening camera clip.
    private static MainCameraAnimController startRun(bool tutorial = false)
    {
        TestEnv.Fresh();
        // The tutorial flag is saved before BuildScene. The flying-start fact passes true and the
        // other facts pass false.
        LocalInfoLogic.m_pIns.SetInt("TutorialEnable", tutorial ? 1 : 0);
        Program.BuildScene();
        CharacterPanelLogic.m_pIns.Invoke_StartGame();
        CharacterPanelLogic.m_pIns.Invoke_StartGame();
        // The opening clip must be running on the main camera at this point, because the facts
        // below use its callbacks and its length to reach the main panel.
        Assert.True(Camera.main.animation.IsPlaying("CameraStartAnim"));
        return MainCameraAnimController.m_pIns;
    }

    [Fact]
    public void CameraRunsAlongItsForwardAndTurnsAtTheRoadsTurnPoint()
    {
        startRun();
        // Frames run until the opening clip hands over to the main panel, so the position trace
        // below starts at the run's own start and not during the clip.
        while (UILogic.m_pIns.CurPanelName != PANEL_NAME.MAIN_PANEL)
        {
            Engine.Frame(0.05f);
        }
        Transform cam = Camera.main.transform;
        // 20 units/s at 0.05 s a frame: 1 unit a frame from z -4; road 1 turns right at 10.5.
        frames(14);
        // After 14 frames the camera has moved 14 units, from z -4 to z 10, at a height of 2.5.
        // The run's length statistic equals the distance travelled, and the camera still faces
        // forward because z 10 is short of the turn at 10.5.
        near(new Vector3(0, 2.5f, 10), cam.position);
        Assert.Equal(14f, RoleRunLogic.m_pIns.CurStatisticsInfo.Length, 3);
        near(Vector3.forward, cam.forward);
        // The 15th frame crosses 10.5, so the camera and the role both face +x and road 2 becomes
        // the current road.
        frames(1);
        near(Vector3.right, cam.forward);
        near(Vector3.right, RoleControl.m_pIns.transform.forward);
        Assert.Equal(2, SceneBuilder.m_pIns.m_CurrentRoad.m_ID);

        // Road 2 starts at the turn point and is a left road: the camera turns back left.
        frames(10);
        // Ten more frames carry the camera along +x to (10, 2.5, 11). One frame after that crosses
        // road 2's turn point: both turn back to +z and road 3 becomes current.
        near(new Vector3(10, 2.5f, 11), cam.position);
        frames(1);
        near(Vector3.forward, cam.forward);
        near(Vector3.forward, RoleControl.m_pIns.transform.forward);
        Assert.Equal(3, SceneBuilder.m_pIns.m_CurrentRoad.m_ID);
    }

    [Fact]
    public void OpeningCameraAnimationPlacesThePlaneEffectAndStartsTheRun()
    {
        MainCameraAnimController ctrl = startRun();
        // The start floor's collider and CameraFocus.GameStartTruly are switched off first, so the
        // checks below can show that the start of the run switches them back on.
        Collider floor = GameObject.FindWithTag("startFloor").GetComponent<Collider>();
        floor.enabled = false;
        CameraFocus.GameStartTruly = false;
        // With the role at (2, 0, 5) facing +x, the effect lands at (2.95, 0, 4.73). That is an
        // offset of 0.95 forward and 0.27 to the right taken in the role's own frame, where
        // forward is world +x and right is world -z.
        RoleControl.m_pIns.transform.position = new Vector3(2, 0, 5);
        RoleControl.m_pIns.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);

        ctrl.AnimCallBack_PlayPaperPlaneTakeOffEffect();
        GameObject effect = GameObject.Find("EFFECT_PAPERPLANE_TAKEOFF");
        // The effect has no parent, so it stays where the take-off happened and does not move with
        // the role.
        Assert.Null(effect.transform.parent);
        near(new Vector3(2.95f, 0, 4.73f), effect.transform.position);

        // The run starts between 2.9 s and 3.1 s after the callback. Before that the main panel is
        // not in. After it the main panel and pause button show, GameStartTruly is set, the floor
        // collider is on again and the camera clip has stopped.
        Engine.Run(2.9f);
        Assert.NotEqual(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Engine.Run(0.2f);
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.True(MainPanelLogic.m_pIns.gameObject.activeSelf);
        Assert.True(MainPanelLogic.m_pIns.PauseBtn.activeSelf);
        Assert.True(CameraFocus.GameStartTruly);
        Assert.True(floor.enabled);
        Assert.False(ctrl.animation.isPlaying);
    }

    [Fact]
    public void FlyingStartInTheTutorialHidesPauseAndDropsTheFloor()
    {
        MainCameraAnimController ctrl = startRun(true);
        Collider floor = GameObject.FindWithTag("startFloor").GetComponent<Collider>();
        // In the tutorial, the fly callback brings in the main panel with the pause button hidden
        // and, without the paper plane, leaves the floor collider on.
        ctrl.AnimCallBack_GameTrulyStartAfterFly();
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.False(MainPanelLogic.m_pIns.PauseBtn.activeSelf);
        Assert.True(floor.enabled);

        // With IBPaperPlane set, the same callback turns the floor collider off.
        RoleRunLogic.m_pIns.IBPaperPlane = true;
        ctrl.AnimCallBack_GameTrulyStartAfterFly();
        Assert.False(floor.enabled);
    }

    [Fact]
    public void ALevelWithAnUnplayedStoryTellsItBeforeTheRunStarts()
    {
        TestEnv.Fresh();
        LocalInfoLogic.m_pIns.SetInt("TutorialEnable", 0);
        // A saved progress of 3 makes the level info panel start level 3, whose story has not been
        // played yet.
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", 3);
        Program.BuildScene();
        // The character panel, the dressed suit and the get-cloth action lead to the level info
        // panel, and its start runs the same opening clip.
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        SuitPreviewLogic.m_pIns.DressThisSuit(HeroType.BHMother, CLOTH_INDEX_TYPE.SECOND);
        SuitPreviewLogic.m_pIns.Invoke_GoToGetCloth();
        LevelInfoPanelLogic.m_pIns.Invoke_StartGame();
        Assert.True(Camera.main.animation.IsPlaying("CameraStartAnim"));
        // Level 3 starts on a left road: the table's first is road 2.
        Assert.Equal(2, SceneBuilder.m_pIns.m_CurrentRoad.m_ID);
        UILabel story = LevelInfoPanelLogic.m_pIns.StoryTxt;

        // The first story line shows about 3 s in and the second about 2 s later. About 2 s after
        // that, the main panel comes in and level 3 is recorded as played.
        Engine.Run(3.05f);
        Assert.Equal("Where did the kite go?", story.text);
        Assert.NotEqual(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Engine.Run(2.1f);
        Assert.Equal("It flew over the river. Run!", story.text);
        Engine.Run(2.1f);
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.True(MainPanelLogic.m_pIns.PauseBtn.activeSelf);
        Assert.True(Singleton<LevelStoryManager>.Instance.IsLevelPlayed(3));

        // Level 2 has no story: the run starts at once.
        UILogic.m_pIns.BringIn(PANEL_NAME.NONE);
        Singleton<LevelRoadConfigManager>.Instance.CurLevelId = 2;
        MainCameraAnimController.m_pIns.AnimCallBack_GameTrulyStart();
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
    }

    /// <summary>
    /// Builds a scene, hangs a hand 0.5 to the right of and 1 above the role, and takes a dart from
    /// the pool. The dart is armed with the given attack and held in that hand.
    /// </summary>
    private static Weapon heldWeapon(float attack, out WeaponManager manager, out GameObject hand)
    {
        TestEnv.Fresh();
        Program.BuildScene();
        hand = new GameObject("Hand");
        hand.transform.parent = RoleControl.m_pIns.transform;
        hand.transform.localPosition = new Vector3(0.5f, 1f, 0f);
        manager = WeaponManager.m_pIns;
        Engine.Frame(0.03f);
        Weapon weapon = manager.GetWeapon(WeaponType.Dart);
        weapon.Init(hand.transform, attack);
        return weapon;
    }

    /// <summary>
    /// Builds a collision against a new object carrying the tag and the components, adding a box
    /// collider when none was given. The contact point is the new object's position.
    /// </summary>
    private static Collision hit(string tag, params System.Type[] components)
    {
        GameObject go = new GameObject(tag, components) { tag = tag };
        if (go.GetComponent<Collider>() == null)
        {
            go.AddComponent<BoxCollider>();
        }
        return new Collision(go.GetComponent<Collider>(), new ContactPoint(go.transform.position));
    }

    /// <summary>
    /// Re-arms the weapon in the hand with attack 50 and throws it again, as a reused pooled dart
    /// needs before each hit below.
    /// </summary>
    private static void rethrow(Weapon weapon, GameObject hand)
    {
        weapon.Init(hand.transform, 50f);
        weapon.ThrowAway();
    }

    [Fact]
    public void WeaponsArePooledHeldThrownAndDamageWhatTheyHit()
    {
        WeaponManager manager;
        GameObject hand;
        Weapon weapon = heldWeapon(50f, out manager, out hand);
        // While held, the weapon is parented to the hand, kinematic, a trigger, and has its effect
        // hidden, so it rides along: moving the role to (3, 0, 0) puts it at the hand's (3.5, 1,
        // 0).
        Assert.Same(hand.transform, weapon.transform.parent);
        Assert.True(weapon.rigidbody.isKinematic);
        Assert.True(weapon.collider.isTrigger);
        Assert.False(weapon.WeaponSpecialEffect.activeSelf);
        hand.transform.parent.position = new Vector3(3f, 0f, 0f);
        near(new Vector3(3.5f, 1f, 0f), weapon.transform.position);

        // At speed 10 the throw detaches the weapon and makes it physical and solid with its
        // effect on. It flies along +z at 10 * 10 * 180 = 18000, which is the speed times 1800.
        SpeedManager.m_pIns.speed = 10f;
        weapon.ThrowAway();
        Assert.Null(weapon.transform.parent);
        Assert.False(weapon.rigidbody.isKinematic);
        Assert.False(weapon.collider.isTrigger);
        Assert.True(weapon.WeaponSpecialEffect.activeSelf);
        near(new Vector3(0f, 0f, 10f * 10f * 180f), weapon.rigidbody.velocity);

        // Damage to a boss equals the attack, 120 - 50 = 70, and the weapon is deactivated.
        // Collecting it returns it to the pool, so the next request hands back the same object.
        BossLogicManager.m_pIns.CurBossLogic = new BossLogic { HP = 120 };
        weapon.OnCollisionEnter(hit("Death"));
        Assert.Equal(70, BossLogicManager.m_pIns.CurBossLogic.HP);
        Assert.False(weapon.gameObject.activeSelf);
        manager.CollectWeapon(weapon);
        Assert.Same(weapon, manager.GetWeapon(WeaponType.Dart));

        rethrow(weapon, hand);
        // A chest monster with 30 HP ends at 0, not at -20.
        ChestMonsterLogicManager.m_pIns.CurChestMonsterLogic = new ChestMonsterLogic { HP = 30 };
        weapon.OnCollisionEnter(hit("Monster"));
        Assert.Equal(0, ChestMonsterLogicManager.m_pIns.CurChestMonsterLogic.HP);
        Assert.False(weapon.gameObject.activeSelf);

        rethrow(weapon, hand);
        // A rival's PKControl loses between 11 and 15 of its 100 HP whatever the attack, and
        // further contact between the two colliders is ignored.
        Collision rival = hit("Rival", typeof(BoxCollider), typeof(PKControl));
        weapon.OnCollisionEnter(rival);
        Assert.InRange(100 - rival.gameObject.GetComponent<PKControl>().HP, 11, 15);
        Assert.True(Physics.GetIgnoreCollision(weapon.collider, rival.collider));
        Assert.False(weapon.gameObject.activeSelf);

        rethrow(weapon, hand);
        // Hitting a boss weapon deactivates both weapons.
        Collision bossWeapon = hit("BossWeapon", typeof(BoxCollider), typeof(BossWeapon));
        weapon.OnCollisionEnter(bossWeapon);
        Assert.False(bossWeapon.gameObject.activeSelf);
        Assert.False(weapon.gameObject.activeSelf);

        rethrow(weapon, hand);
        // A bounce trick only makes physics ignore the pair, and the weapon flies on.
        Collision trick = hit("BounceTrick");
        weapon.OnCollisionEnter(trick);
        Assert.True(Physics.GetIgnoreCollision(trick.collider, weapon.collider));
        Assert.True(weapon.gameObject.activeSelf);

        // On a road point the throw heads for the point the role turns to: here 45 degrees to the left.
        Singleton<RoadFollowPointManager>.Instance.CurFollowPoint4Role = hand.transform;
        RoleControl.m_pIns.RoleMove = new RoleMoveFollowPoint(RoleControl.m_pIns.transform.position + new Vector3(-10f, 0f, 10f));
        rethrow(weapon, hand);
        near(new Vector3(-7.0711f, 0f, 7.0711f), weapon.rigidbody.velocity / (10f * 180f));
    }

    [Fact]
    public void ObstaclesBreakWithAnEffectTheRoleIsPassedAndACharacterIsHurt()
    {
        WeaponManager manager;
        GameObject hand;
        Weapon weapon = heldWeapon(2f, out manager, out hand);
        weapon.ThrowAway();
        // The player's own collider is passed through, so the weapon stays active with its
        // collider on.
        weapon.OnCollisionEnter(hit("Player"));
        Assert.True(weapon.gameObject.activeSelf);
        Assert.True(weapon.collider.enabled);

        // A box ends the weapon and leaves an obstacle-hit effect at (0.5, 1, -0.5), which is
        // removed within 1.1 s.
        weapon.OnCollisionEnter(hit("Box"));
        Assert.False(weapon.gameObject.activeSelf);
        GameObject effect = GameObject.Find("EFFECT_HIT_OBSTACLE");
        near(new Vector3(0.5f, 1f, -0.5f), effect.transform.position);
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("EFFECT_HIT_OBSTACLE"));

        weapon.Init(hand.transform, 2f);
        weapon.ThrowAway();
        // A red car also ends the weapon.
        weapon.OnCollisionEnter(hit("CarRed"));
        Assert.False(weapon.gameObject.activeSelf);

        weapon.Init(hand.transform, 2f);
        weapon.ThrowAway();
        // Hitting the hero model hurts its Character: with attack 2 its HP ends at 1.
        GameObject hero = RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel;
        Character character = hero.GetComponent<AnimaController>().Character;
        weapon.OnCollisionEnter(new Collision(hero.GetComponent<Collider>(), new ContactPoint(Vector3.zero)));
        Assert.Equal(1, character.HP);
        Assert.False(weapon.gameObject.activeSelf);

        // Collected later: reset (detached, kinematic, effect hidden), then back in the pool.
        weapon.Init(hand.transform, 2f);
        weapon.ThrowAway();
        manager.CollectWeapon(weapon, 0.5f);
        Assert.True(weapon.gameObject.activeSelf);
        Engine.Run(0.6f);
        Assert.False(weapon.gameObject.activeSelf);
        Assert.True(weapon.rigidbody.isKinematic);
        Assert.False(weapon.WeaponSpecialEffect.activeSelf);
        // The pool hands out the collected dart once, and the next request gets a different
        // object, so one pooled weapon is never handed out twice.
        Assert.Same(weapon, manager.GetWeapon(WeaponType.Dart));
        Assert.NotSame(weapon, manager.GetWeapon(WeaponType.Dart));
    }
}
