/*
 * Tests the effect helpers from a booted menu: particle prefabs spawned with their own offset and
 * removed after a time or their duration, image effects that blit the frame through a material,
 * speed changes reaching a detached linked object, and a demo gun firing one rigidbody per press.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
    /// <summary>
    /// Keeps the last rate handed to it, showing whether a speed change arrived.
    /// </summary>
    class SpeedProbe : NcEffectBehaviour
    {
        public float rate;

        public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) => rate = fSpeedRate;
    }

    static GameObject Smoke()
    {
        // Its position (0, 2, 0) is the spawn offset, and its particle duration of 1 second is the
        // lifetime used when no time is given.
        GameObject prefab = Host.Prefab("Smoke");
        prefab.transform.position = new Vector3(0f, 2f, 0f);
        prefab.AddComponent<ParticleSystem>().duration = 1f;
        return prefab;
    }

    [Fact]
    public void EffectsSpawnWithTheirOffsetAndAreFoundByName()
    {
        World.Menu();
        GameObject prefab = Smoke(), target = Scenes.Make("Target"), holder = Scenes.Make("Holder", target);
        target.transform.position = new Vector3(10f, 0f, 5f);

        // The returned 1 is the particle duration; the clone goes under holder, yet the search by
        // target still finds it.
        Assert.Equal(1f, EffectManager.PlayEffect(prefab, holder));
        GameObject effect = holder.transform.GetChild(0).gameObject;
        Assert.Equal("Smoke", effect.name);
        // Target (10, 0, 5) plus offset (0, 2, 0).
        Assert.Equal("(10.0, 2.0, 5.0)", effect.transform.position.ToString());
        Assert.True(EffectManager.IsEffectPlaying(prefab, target));

        EffectManager.PlayUnparentedEffect(prefab, target);
        // Unparented clones keep the offset too: at the point (1, 1, 1) the clone sits at (1, 3,
        // 1).
        EffectManager.PlayUnparentedEffect(prefab, new Vector3(1f, 1f, 1f));
        string[] unparented = Host.Objects.Where(go => go.name == "Smoke" && go.transform.parent == null)
            .Select(go => go.transform.position.ToString()).ToArray();
        Assert.Equal(new[] { "(10.0, 2.0, 5.0)", "(1.0, 3.0, 1.0)" }, unparented);
    }

    [Fact]
    public void EffectsAreRemovedAfterTheirTimeOrDurationUnlessLooping()
    {
        World.Menu();
        GameObject prefab = Smoke(), timed = Scenes.Make("Timed"), lasting = Scenes.Make("Lasting"), looping = Scenes.Make("Looping");
        // The lifetimes are an explicit 0.5 seconds, the 1 second duration, and a looping flag
        // that keeps the effect despite its 0.5.
        EffectManager.PlayEffect(prefab, timed, 0.5f);
        EffectManager.PlayEffect(prefab, lasting);
        EffectManager.PlayEffect(prefab, looping, 0.5f, true);
        // Without a ParticleSystem the duration is 0, and the object is still present at the end
        // of the test.
        Assert.Equal(0f, EffectManager.PlayEffect(Host.Prefab("Empty"), looping));

        // At 0.55 seconds only the 0.5 second effect is gone; by 1.05 the 1 second one is gone
        // too.
        Host.Run(0.55f);
        Assert.False(EffectManager.IsEffectPlaying(prefab, timed));
        Assert.True(EffectManager.IsEffectPlaying(prefab, lasting));
        Host.Run(0.5f);
        Assert.False(EffectManager.IsEffectPlaying(prefab, lasting));
        Host.Run(5f);
        Assert.True(EffectManager.IsEffectPlaying(prefab, looping));
        Assert.True(GameObject.Find("Empty"));
    }

    [Fact]
    public void ScreenEffectsDrawTheFrameThroughTheirMaterial()
    {
        World.Menu();
        GameObject camera = Scenes.Make("Camera");
        SepiaToneEffect sepia = camera.AddComponent<SepiaToneEffect>();
        TwirlEffect twirl = Scenes.Make("Twirl").AddComponent<TwirlEffect>();
        VortexEffect vortex = Scenes.Make("Vortex").AddComponent<VortexEffect>();
        RenderTexture source = new RenderTexture(), destination = new RenderTexture();

        Host.Send(camera, "OnRenderImage", source, destination);
        Assert.Same(source, destination.blitSource);
        Material sepiaMaterial = destination.blitMaterial;
        // The second frame reuses the first frame's material.
        Host.Send(camera, "OnRenderImage", source, destination);
        Assert.Same(sepiaMaterial, destination.blitMaterial);

        twirl.angle = 90f;
        Host.Send(twirl.gameObject, "OnRenderImage", source, destination);
        Assert.Equal(90f, destination.blitMaterial.GetFloat("_Angle"));
        // With only the angle set, the z of _CenterRadius is 0.3; the untouched vortex has x 0.5
        // and w 0.4.
        Assert.Equal(0.3f, destination.blitMaterial.GetVector("_CenterRadius").z);
        Host.Send(vortex.gameObject, "OnRenderImage", source, destination);
        Assert.Equal(0.5f, destination.blitMaterial.GetVector("_CenterRadius").x);
        Assert.Equal(0.4f, destination.blitMaterial.GetVector("_CenterRadius").w);
    }

    [Fact]
    public void LinkedObjectTakesOnlyRuntimeSpeedChanges()
    {
        World.Menu();
        GameObject effect = Scenes.Make("Effect"), linked = Scenes.Make("Linked");
        SpeedProbe probe = Scenes.Make("Sparks", linked).AddComponent<SpeedProbe>();
        NcDetachObject.Create(effect, linked);

        NcEffectBehaviour.AdjustSpeedRuntime(effect, 2f);
        Assert.Equal(2f, probe.rate);
        // A call with bRuntime false is not forwarded, so the rate stays 2.
        effect.GetComponent<NcDetachObject>().OnUpdateEffectSpeed(3f, false);
        Assert.Equal(2f, probe.rate);
    }

    [Fact]
    public void EachFirePressShootsOneProjectileAlongForward()
    {
        World.Menu();
        GameObject bullet = Host.Prefab("Bullet");
        ShootBulletDemo gun = Scenes.Add<ShootBulletDemo>("Gun");
        gun.projectile_object = bullet.AddComponent<Rigidbody>();
        gun.speed = 20f;
        // A 90 degree yaw turns forward to +x, so speed 20 gives (20, 0, 0).
        gun.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Host.Frame();
        Host.Button("Fire1");
        Host.Run(0.5f);

        GameObject shot = GameObject.Find("Bullet(Clone)");
        Assert.Equal("(20.0, 0.0, 0.0)", shot.GetComponent<Rigidbody>().velocity.ToString());
        // A single press yields a single clone.
        Assert.Equal(1, System.Linq.Enumerable.Count(Host.Objects, go => go.name == "Bullet(Clone)"));
    }
}
