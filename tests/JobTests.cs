/*
 * Drives the start through Session with typed commands and checks what each job visibly does. The
 * commands are: wait advances time; click, touch, hold and drag press screen points; key, tilt,
 * scroll and pinch feed other input. Each Do returns only the lines printed during its own
 * commands. Assertions read those lines, the draw list from Shown, objects found by name, and
 * statics such as GameManager.isPause, AudioListener.volume, Camera.main and Engine.quit. Most
 * game tests start from Session.InGame, which waits out the splash and presses Play.
 */
using UnityEngine;
using Xunit;

// One short test a job, through the start's levels and typed commands.
public class JobTests
{
    /// <summary>
    /// The two waits bracket the switch: no level is printed by 4.9 s, and the menu (level 2) is
    /// printed by 5.1 s.
    /// </summary>
    [Fact]
    public void Splash_opens_the_menu_after_five_seconds()
    {
        var s = new Session();
        Assert.Contains("texture splash", s.Shown);
        Assert.DoesNotContain("level", s.Do("wait 4.9"));
        Assert.Contains("level 2 Menu", s.Do("wait 0.2"));
        Assert.Contains("button PlayBtn", s.Shown);
    }

    /// <summary>
    /// The second Session passes keepPrefs, so PlayerPrefs.DeleteAll is skipped and the stored
    /// choice survives. MenuMusic then starts inactive, and the same click turns it back on.
    /// </summary>
    [Fact]
    public void Menu_music_goes_off_and_stays_off_for_the_next_start()
    {
        var s = new Session();
        s.Do("wait 5.5");
        Assert.Contains("MenuMusic off", s.Do(Session.Music, "wait 0.1"));

        s = new Session(keepPrefs: true);
        s.Do("wait 5.5");
        Assert.False(s.Find("MenuMusic").activeSelf);
        Assert.Contains("MenuMusic on", s.Do(Session.Music, "wait 0.1"));
    }

    /// <summary>
    /// Contains is case sensitive, so "HeliSound off" does not match "sound ". The check therefore
    /// proves that no sound line was printed at all, not even the Play click.
    /// </summary>
    [Fact]
    public void Menu_sound_off_mutes_the_click_and_the_game()
    {
        var s = new Session();
        s.Do("wait 5.5", Session.Sound);
        string game = s.Do(Session.Play, Session.Fire);
        Assert.Contains("level 1 Game", game);
        Assert.Contains("HeliSound off", game);
        Assert.DoesNotContain("sound ", game);
    }

    [Fact]
    public void Menu_play_loads_the_game()
    {
        var s = new Session();
        s.Do("wait 5.5");
        string play = s.Do(Session.Play);
        Assert.Contains("sound buttonClick", play);
        Assert.Contains("level 1 Game", play);
    }

    /// <summary>
    /// In the editor each click still plays its sound, counted as whole lines by Session.Count, but
    /// no page is opened.
    /// </summary>
    [Fact]
    public void Menu_more_apps_and_rate_open_store_pages_but_not_in_the_editor()
    {
        var s = new Session();
        s.Do("wait 5.5");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Game+Studio", s.Do(Session.MoreApps));
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", s.Do(Session.Rate));

        var editor = new Session(RuntimePlatform.WindowsEditor);
        editor.Do("wait 5.5");
        string clicks = editor.Do(Session.MoreApps, Session.Rate);
        Assert.Equal(2, Session.Count(clicks, "sound buttonClick"));
        Assert.DoesNotContain("open", clicks);
    }

    /// <summary>
    /// Escape swaps the menu buttons for the quit dialog, and No brings PlayBtn back. A second
    /// Escape followed by Quit prints quit and sets Engine.quit, which each Session resets.
    /// </summary>
    [Fact]
    public void Menu_back_key_asks_to_quit()
    {
        var s = new Session();
        s.Do("wait 5.5", "key Escape");
        Assert.Contains("button texQuit", s.Shown);
        s.Do(Session.No, "wait 0.1");
        Assert.Contains("button PlayBtn", s.Shown);
        Assert.Contains("quit", s.Do("key Escape", Session.Quit));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Game_hud_draws_crosshair_health_score_and_best()
    {
        var s = Session.InGame();
        s.Do("wait 0.1");
        string hud = s.Shown;
        foreach (string draw in new[] { "texture texTargetPointer", "texture clockFG", "texture clockBG", "label \"Score : 0\"", "label \"Best : 0\"" })
            Assert.Contains(draw, hud);
    }

    /// <summary>
    /// Both platforms press the same point for 0.1 s: a touch on Android and a mouse hold on the
    /// desktop player. The enemy is still alive 2.3 s after the shot and gone by 2.6 s, so its
    /// removal falls between the two.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.Android, Session.Fire)]
    [InlineData(RuntimePlatform.WindowsPlayer, "hold 738 380 0.1")]
    public void Game_firing_kills_the_enemy_ahead(RuntimePlatform platform, string fire)
    {
        var s = Session.InGame(platform);
        GameObject enemy = s.Find("Enemy1");
        string shot = s.Do(fire);
        Assert.Contains("sound FireSound", shot);
        Assert.Contains("MuzzleFlash on", shot);
        Assert.True(enemy.animation.IsPlaying("Daying_on_belt"));
        Assert.Contains("label \"Score : 10\"", s.Shown);
        s.Do("wait 2.3");
        Assert.True(enemy);
        s.Do("wait 0.3");
        Assert.False(enemy);
    }

    /// <summary>
    /// The downward drag turns the aim towards water. The two horizontal drags turn it towards
    /// something with no effect, and that hit prints Nothing.
    /// </summary>
    [Fact]
    public void Game_surface_hits_give_their_effect_and_other_hits_print_nothing()
    {
        var s = Session.InGame();
        Assert.Contains("sound waterSound", s.Do("drag 400 100 400 300 1", Session.Fire));
        Assert.NotNull(s.Find("WaterEffect(Clone)"));

        s = Session.InGame();
        Assert.Contains("Nothing", s.Do("drag 50 240 500 240 1", "drag 50 240 500 240 1", Session.Fire));
    }

    /// <summary>
    /// A 3.2 s hold fires exactly 30 times and then reloads. During the reload both the scope click
    /// and a 2.8 s touch do nothing, so the field of view stays at its unscoped 40. After 1.2 s
    /// more, firing works again.
    /// </summary>
    [Fact]
    public void Game_reload_blocks_firing_and_the_scope()
    {
        var s = Session.InGame();
        string burst = s.Do("touch 738 380 3.2");
        Assert.Equal(30, Session.Count(burst, "sound FireSound"));
        Assert.Contains("sound ReloadSound", burst);
        Assert.DoesNotContain("sound FireSound", s.Do(Session.Scope, "touch 738 380 2.8"));
        Assert.Equal(40, Camera.main.fieldOfView);
        Assert.Contains("sound FireSound", s.Do("wait 1.2", Session.Fire));
    }

    /// <summary>
    /// Destroying the rocket soldier keeps the player alive for the 25 s hold. The 120 shots are
    /// four loads of 30, as counted in the reload test, and after them the empty sound plays.
    /// </summary>
    [Fact]
    public void Game_gun_clicks_empty_once_the_reserve_is_spent()
    {
        var s = Session.InGame();
        Object.Destroy(s.Find("RocketSoldier"));
        string shots = s.Do("touch 738 380 25");
        Assert.Equal(120, Session.Count(shots, "sound FireSound"));
        Assert.Contains("sound playerBurstSound", shots);
    }

    /// <summary>
    /// Each scope click flips the field of view between 40 and 10. The scope texture is drawn only
    /// while zoomed.
    /// </summary>
    [Fact]
    public void Game_scope_toggles_the_field_of_view()
    {
        var s = Session.InGame();
        s.Do(Session.Scope, "wait 0.1");
        Assert.Equal(10, Camera.main.fieldOfView);
        Assert.Contains("texture snipper", s.Shown);
        s.Do(Session.Scope, "wait 0.1");
        Assert.Equal(40, Camera.main.fieldOfView);
    }

    /// <summary>
    /// A 300-pixel drag to the right turns the camera's yaw to 30° (checked to one decimal), where
    /// the shot kills Enemy2.
    /// </summary>
    [Fact]
    public void Game_drag_aims_at_an_enemy_at_another_bearing()
    {
        var s = Session.InGame();
        s.Do("drag 100 240 400 240 1");
        Assert.Equal(30, s.Find("Main Camera").transform.eulerAngles.y, 1);
        s.Do(Session.Fire);
        Assert.True(s.Find("Enemy2").animation.IsPlaying("Daying_squat"));
    }

    /// <summary>
    /// The first pause asks for the ad named adds, sets isPause and mutes the listener, and Resume
    /// undoes both. Restart reloads level 1, while the dialog's menu button loads level 0, the
    /// splash, not level 2.
    /// </summary>
    [Fact]
    public void Game_pause_shows_an_ad_and_resumes_restarts_or_leaves()
    {
        var s = Session.InGame();
        Assert.Contains("ad asked: adds", s.Do(Session.Pause));
        Assert.True(GameManager.isPause);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("button texResume", s.Shown);
        s.Do(Session.Resume);
        Assert.False(GameManager.isPause);
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("level 1 Game", s.Do(Session.Pause, Session.Restart));
        Assert.Contains("level 0 Splash", s.Do(Session.Pause, Session.DialogMenu));
    }

    /// <summary>
    /// Unlike the pause button, Escape asks for the interstitial. It also shows the paused
    /// background in place of the pause button until Resume.
    /// </summary>
    [Fact]
    public void Game_back_key_opens_the_pause_dialog_with_an_interstitial()
    {
        var s = Session.InGame();
        string back = s.Do("key Escape");
        Assert.Contains("ad asked: ShowInterstitial", back);
        Assert.DoesNotContain("ad asked: adds", back);
        Assert.True(GameManager.isPause);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("texture game-paused-bg", s.Shown);
        Assert.DoesNotContain("button texPause", s.Shown);
        s.Do(Session.Resume, "wait 0.1");
        Assert.DoesNotContain("game-paused-bg", s.Shown);
        Assert.False(GameManager.isPause);
    }

    /// <summary>
    /// The rocket lands between 0.1 s and 5.2 s into the game. The player is lifted above its rest
    /// height of 0.392745 by the shake and is back exactly 0.8 s later. HealthBar reads the width
    /// of the clockFG fill from the draw list.
    /// </summary>
    [Fact]
    public void Game_rocket_explodes_shakes_and_shortens_the_health_bar()
    {
        var s = Session.InGame();
        s.Do("wait 0.1");
        float full = s.HealthBar;
        string rocket = s.Do("wait 5.1");
        Assert.Contains("Explosion on", rocket);
        Assert.Contains("sound explosionSound", rocket);
        Assert.Contains("sound playerGotHit", rocket);
        Assert.True(s.Find("Player").transform.position.y > 0.392745f);
        Assert.True(s.HealthBar < full);
        s.Do("wait 0.8");
        Assert.Equal(0.392745f, s.Find("Player").transform.position.y);
    }

    /// <summary>
    /// The first shot kills an enemy for a score of 10. A stored best of 50 stays at 50, while a
    /// best of 5 is beaten and becomes 10. After death the camera keeps sinking, and either of two
    /// ad names is accepted.
    /// </summary>
    [Theory]
    [InlineData(50, 50, Session.Restart, "level 1 Game")]
    [InlineData(5, 10, Session.DialogMenu, "level 0 Splash")]
    public void Game_death_shows_game_over_and_keeps_the_best_unless_beaten(int best, int kept, string button, string level)
    {
        var s = Session.InGame();
        PlayerPrefs.SetInt("bestScore", best);
        s.Do(Session.Fire);
        string death = s.Do("wait 20.2");
        Assert.Matches("ad asked: (ShowInterstitial|heyz)", death);
        Assert.Contains("cursor free", death);
        Assert.Contains("texture game-over-bg", s.Shown);
        Assert.Equal(kept, PlayerPrefs.GetInt("bestScore"));
        float y = s.Find("Main Camera").transform.position.y;
        s.Do("wait 1");
        Assert.True(s.Find("Main Camera").transform.position.y < y);
        Assert.Contains(level, s.Do(button));
    }

    /// <summary>
    /// The distance from the camera to the helicopter starts at 12.5 and is 10 after the scroll and
    /// 15 after the pinch. The yaw change is wrapped into -180..180: from 350° to 20°, d = -330,
    /// and (-330 + 540) % 360 - 180 = 30.
    /// </summary>
    [Fact]
    public void Menu_camera_orbits_zooms_within_its_range_and_reads_the_tilt_from_start()
    {
        var s = new Session();
        s.Do("tilt 0 -1 0", "wait 5.5");
        Transform camera = s.Find("Main Camera").transform, helicopter = s.Find("Helicopter").transform;
        Assert.Equal(12.5f, (camera.position - helicopter.position).magnitude, 2);
        s.Do("scroll 10");
        Assert.Equal(10, (camera.position - helicopter.position).magnitude, 2);
        s.Do("pinch -40");
        Assert.Equal(15, (camera.position - helicopter.position).magnitude, 2);

        float yaw = camera.eulerAngles.y;
        s.Do("drag 300 240 400 240 0.2", "wait 1");
        Assert.InRange((camera.eulerAngles.y - yaw + 540) % 360 - 180, 10, 90);

        Vector3 flat = camera.GetComponent<SmoothLookAt>().getAccelerometer(new Vector3(0, -1, 0));
        Assert.Equal(-1, flat.z, 3);
    }

    /// <summary>
    /// After the same drag as the aiming test, the gun shares the camera's yaw and height.
    /// </summary>
    [Fact]
    public void Gun_follows_the_camera()
    {
        var s = Session.InGame();
        s.Do("drag 100 240 400 240 1");
        Transform gun = s.Find("Player_Gun").transform, camera = s.Find("Main Camera").transform;
        Assert.Equal(camera.eulerAngles.y, gun.eulerAngles.y, 1);
        Assert.Equal(camera.position.y, gun.position.y, 3);
    }

    /// <summary>
    /// The fire effect exists right after the shot and is destroyed within 0.1 s.
    /// </summary>
    [Fact]
    public void Hit_effect_destroys_itself_after_its_time()
    {
        var s = Session.InGame();
        s.Do(Session.Fire);
        Assert.NotNull(s.Find("FireEffect(Clone)"));
        s.Do("wait 0.1");
        Assert.Null(s.Find("FireEffect(Clone)"));
    }
}
