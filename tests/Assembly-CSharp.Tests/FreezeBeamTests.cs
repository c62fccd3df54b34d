/*
 * Drives a boss's freeze beam through a battle. While the weapon is frozen, a tap fires no shot
 * and the ice effect and beam show. Once the beam ends, taps shoot again. A second freeze started
 * during a beam keeps the weapon frozen until that later freeze has run out.
 */
using UnityEngine;
using Xunit;

public class FreezeBeamTests : World
{
    [Fact]
    public void TheBossBeamFreezesTheWeaponUntilTheLastFreezeEnds()
    {
        StartBattle();
        HealthScript boss = Spawn("Boss", 500);
        Host.Step();
        boss.GetComponent<BossScript>().ActivateFreezeBeam();
        Host.Step();
        Host.Step();
        // This tap comes while the beam is on, so the shot count staying at 0 is what shows the
        // weapon is frozen.
        Program.TapAt(-300, Scenes.Ground);
        Host.Step();
        Assert.Equal(0, PlayerData.Shots);
        Assert.True(Find<ParticleSystem>("IceEffect").renderer.enabled);
        Assert.True(boss.transform.FindChild("BeamShooter").FindChild("Beam").renderer.enabled);

        // After 3 s the first beam is over, so the same tap now counts as one shot and the ice
        // effect is hidden.
        Host.Run(3);
        Assert.False(boss.transform.FindChild("BeamShooter").FindChild("Beam").renderer.enabled);
        Program.TapAt(-300, Scenes.Ground);
        Assert.Equal(1, PlayerData.Shots);
        Assert.False(Find<ParticleSystem>("IceEffect").renderer.enabled);

        boss.GetComponent<BossScript>().ActivateFreezeBeam();
        Host.Run(1);
        // The second freeze starts 1 s into the new beam: at 3.5 s the weapon is still frozen, and
        // at 4.5 s it is not.
        boss.GetComponent<MonsterSpecialSkill>().FreezeBeam();
        Host.Run(2.5f);
        Assert.True(WeaponScript.imFreeze);
        Host.Run(1);
        Assert.False(WeaponScript.imFreeze);
        Assert.Empty(Host.Errors);
    }
}
