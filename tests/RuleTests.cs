/*
 * Checks the counters and helpers the jobs depend on, using the same Session commands, with fewer
 * and smaller cases.
 */
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// 0.3 s of fire lands three hits, with no score yet. The two later hits, on the other heli
    /// enemy, make the fifth, which kills HeliSittingEnemy.
    /// </summary>
    [Fact]
    public void Heli_enemies_die_on_the_fifth_hit_counted_across_them()
    {
        var s = Session.InGame();
        s.Do("drag 100 240 700 240 1", "touch 738 380 0.3");
        Assert.Contains("label \"Score : 0\"", s.Shown);
        s.Do("drag 700 240 100 240 1", "drag 700 240 100 240 1", "touch 738 380 0.2");
        Assert.Contains("label \"Score : 30\"", s.Shown);
        Assert.True(s.Find("HeliSittingEnemy").animation.IsPlaying("Daying_squat"));
        Assert.False(s.Find("HeliStandingEnemy").animation.IsPlaying("Daying_on_belt"));
    }

    [Fact]
    public void An_enemy_scores_only_on_its_first_hit()
    {
        var s = Session.InGame();
        Assert.Equal(2, Session.Count(s.Do("touch 738 380 0.2"), "sound FireSound"));
        Assert.Contains("label \"Score : 10\"", s.Shown);
    }

    [Fact]
    public void Pause_asks_for_the_ad_by_the_parity_of_its_counter()
    {
        var s = Session.InGame();
        Assert.Contains("ad asked: adds", s.Do(Session.Pause));
        s.Do("wait 0.03", Session.Resume);
        Assert.Contains("ad asked: ShowInterstitial", s.Do(Session.Pause));
    }

    /// <summary>
    /// Only one 360° wrap is applied before clamping: -730 becomes -370, which clamps to -40, and
    /// 100 clamps to 80.
    /// </summary>
    [Theory]
    [InlineData(-370, -10)]
    [InlineData(370, 10)]
    [InlineData(100, 80)]
    [InlineData(-730, -40)]
    public void ClampAngle_wraps_once_then_clamps(float angle, float clamped)
    {
        Assert.Equal(clamped, SmoothLookAt.ClampAngle(angle, -40, 80));
    }
}
