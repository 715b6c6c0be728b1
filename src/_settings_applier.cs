/*
 * Applies graphics quality levels to camera effects and the vSync setting. When a settings cache
 * is found by tag, _read_var copies its six integer levels into this component's fields, then
 * starts _change. _change calls one handler per setting, and each handler maps an integer level to
 * effect settings. A level with no matching branch leaves that effect unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.PostProcessing;
using Kino;
using unitySSR;

[System.Serializable]
public class _settings_applier : MonoBehaviour {
    public SSAOPro _scrpit_ssao;
    public unitySSR.unitySSR _script_ssr;
    public Bokeh _script_dof;
    public Kino.Motion _script_motion;
    public SuperSampling_SSAA _script_super_sampling;
    [Header("_tta")]
    public VelocityBuffer _script_velocity_buffer;
    public FrustumJitter _script_frustum_jitter;
    public TemporalReprojection _script_temporal_reprojection;

    /// <summary>
    /// Integer quality levels; each handler below lists the values it recognises.
    /// </summary>
    public int _ssr;
    public int _ssao;
    public int _dof;
    public int _motion;
    public int _ssaa;
    public int _vsync;
	public float _volume;
    public GameObject _cam;
    public bool _debug;
    public _settings_cache _script_settings_cache;

    /// <summary>
    /// Motion blur is toggled once, from the start.
    /// </summary>
    public virtual void Start() {
        StartCoroutine( _fix_motion() );
    }
    /// <summary>
    /// _read_var starts on every physics step, so settings are re-read and reapplied
    /// continuously.
    /// </summary>
    public virtual void FixedUpdate() {
        StartCoroutine( _read_var() );
    }
    /// <summary>
    /// Motion blur goes off one second after start and back on a second later; _motion_handler may
    /// enable it in between, since every level it recognises enables it.
    /// </summary>
    public virtual IEnumerator _fix_motion() {
        yield return new WaitForSeconds(1f);
        _script_motion.enabled = false;
        yield return new WaitForSeconds(1f);
        _script_motion.enabled = true;
    }
    public virtual IEnumerator _read_var() {
        // The lookup runs only outside debug mode, while no cache is referenced and while an object
        // tagged "_settings_manager" exists. In debug mode, or once the cache has removed itself,
        // the values held here are applied as they stand.
        if (!_debug && _script_settings_cache == null && GameObject.FindGameObjectWithTag("_settings_manager") != null) {
            _script_settings_cache = (_settings_cache)GameObject.FindGameObjectWithTag("_settings_manager").GetComponent(typeof(_settings_cache));
            // Coroutines started on later steps find the cache already set, skip this block, and
            // apply whatever values are held at that moment.
            yield return new WaitForSeconds(0.01f);
            this._ssao = _script_settings_cache._ssao;
            yield return new WaitForSeconds(0.01f);
            this._ssr = _script_settings_cache._ssr;
            yield return new WaitForSeconds(0.01f);
            this._motion = _script_settings_cache._motion;
            yield return new WaitForSeconds(0.01f);
            this._dof = _script_settings_cache._dof;
            yield return new WaitForSeconds(0.01f);
            this._ssaa = _script_settings_cache._ssaa;
            this._vsync = _script_settings_cache._vsync;
            yield return new WaitForSeconds(0.01f);
        }
        // _change runs as its own coroutine, so _read_var ends here without waiting for the
        // handlers.
        this._get_comp();
    }
    public virtual void _get_comp() {
        StartCoroutine( _change() );
    }
    /// <summary>
    /// Handlers run in a fixed order, 0.01 s apart: SSAO, SSR, depth of field, motion blur, then
    /// supersampling and vSync together.
    /// </summary>
    public virtual IEnumerator _change() {
        _ssao_handler();
        yield return new WaitForSeconds(0.01f);
        _ssr_handler();
        yield return new WaitForSeconds(0.01f);
        _bokeh_handler();
        yield return new WaitForSeconds(0.01f);
        _motion_handler();
        yield return new WaitForSeconds(0.01f);
        _ssaa_handler();
        _vsync_handler();
    }
    /// <summary>
    /// 0 gives Medium, 1 High, 2 Ultra, and 3 Ultra with high-quality bilateral blur; only level 3
    /// touches Blur, so a lower level keeps the blur mode set earlier.
    /// </summary>
    public virtual void _ssao_handler() {
        if(_ssao == 0)
            this._scrpit_ssao.Samples = SSAOPro.SampleCount.Medium;
        if(_ssao == 1)
            this._scrpit_ssao.Samples = SSAOPro.SampleCount.High;
        if(_ssao == 2)
            this._scrpit_ssao.Samples = SSAOPro.SampleCount.Ultra;
        if(_ssao == 3) {
            this._scrpit_ssao.Samples = SSAOPro.SampleCount.Ultra;
            this._scrpit_ssao.Blur = SSAOPro.BlurMode.HighQualityBilateral;
        }
    }
    /// <summary>
    /// 0 disables SSR; 1 and 2 use a 512 texture with Full or FullOpt sampling; 3 and 4 use FullOpt
    /// at 1024 and 2048. Each enabled level sets both fields.
    /// </summary>
    public virtual void _ssr_handler() {
        if (_ssr == 0)
            this._script_ssr.enabled = false;
        if (_ssr == 1) {
            this._script_ssr.enabled = true;
            this._script_ssr.textureSize = unitySSR.unitySSR.TextureSize.PTwo512;
            this._script_ssr.sampleQuality = unitySSR.unitySSR.SampleQuality.Full;
        }
        if (_ssr == 2) {
            this._script_ssr.enabled = true;
            this._script_ssr.textureSize = unitySSR.unitySSR.TextureSize.PTwo512;
            this._script_ssr.sampleQuality = unitySSR.unitySSR.SampleQuality.FullOpt;
        }
        if (_ssr == 3) {
            this._script_ssr.enabled = true;
            this._script_ssr.textureSize = unitySSR.unitySSR.TextureSize.PTwo1024;
            this._script_ssr.sampleQuality = unitySSR.unitySSR.SampleQuality.FullOpt;
        }
        if (_ssr == 4) {
            this._script_ssr.enabled = true;
            this._script_ssr.textureSize = unitySSR.unitySSR.TextureSize.PTwo2048;
            this._script_ssr.sampleQuality = unitySSR.unitySSR.SampleQuality.FullOpt;
        }
    }
    /// <summary>
    /// 0 gives Extrasoft, 1 Soft and 2 Fat samples; other values leave the count as it was.
    /// </summary>
    public virtual void _bokeh_handler() {
        if (_dof == 0)
            this._script_dof._sampleCount = Bokeh.SampleCount.Extrasoft;
        if (_dof == 1)
            this._script_dof._sampleCount = Bokeh.SampleCount.Soft;
        if (_dof == 2)
            this._script_dof._sampleCount = Bokeh.SampleCount.Fat;
    }
    /// <summary>
    /// No value disables motion blur here: 0 and 1 both give Medium samples and 2 gives High.
    /// </summary>
    public virtual void _motion_handler() {
        if (_motion == 0) {
            this._script_motion.enabled = true;
            this._script_motion.sampleCount = Kino.Motion.SampleCount.Medium;
        }
        if (_motion == 1) {
            this._script_motion.enabled = true;
            this._script_motion.sampleCount = Kino.Motion.SampleCount.Medium;
        }
        if (_motion == 2) {
            this._script_motion.enabled = true;
            this._script_motion.sampleCount = Kino.Motion.SampleCount.High;
        }
    }
    /// <summary>
    /// 0 disables supersampling and 1 enables it; no quality parameter is changed.
    /// </summary>
    public virtual void _ssaa_handler() {
        if (_ssaa == 0)
            this._script_super_sampling.enabled = false;
        if (_ssaa == 1)
            this._script_super_sampling.enabled = true;
    }
    /// <summary>
    /// Unity reads vSyncCount as vertical blanks to wait per frame, with 0 turning vSync off.
    /// </summary>
    public virtual void _vsync_handler() {
        QualitySettings.vSyncCount = _vsync;
    }
    public virtual void Main() {}
}
