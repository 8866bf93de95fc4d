using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Crossfades the skybox material between two texture sets as the TOD_Sky hour moves through
/// morning, day, evening and night.
/// </summary>
public class SkyboxSwap : MonoBehaviour
{

    public enum TimeOfDay
    {
        Day,
        Night,
        Evening,
        Morning
    };

    /// <summary>
    /// On inspector assigned skybox material.
    /// </summary>
    public Material SkyboxMaterial;

    /// <summary>
    /// Day skybox textures list.
    /// </summary>
    public List<Texture> DayTextures = new List<Texture>();

    /// <summary>
    /// Night skybox textures list.
    /// </summary>
    public List<Texture> NightTextures = new List<Texture>();

    public List<Texture> EveningTextures = new List<Texture>();

    /// <summary>
    /// Current world time of the day.
    /// </summary>
    private TimeOfDay _timeOfDay;

    /// <summary>
    /// Duration of skybox crossfade tranmission effect.
    /// The higher the longer the transition.
    /// </summary>
    public float _swapDuration = 30f;
    /// <summary>
    /// Hours on a 0 to 24 clock; each period starts at its value and runs up to the next one.
    /// </summary>
    private float _morningStart = 5f;
    private float _dayStart = 7f;
    private float _eveningStart = 17f;
    private float _nightStart = 19f;
    private float _lastHour;
    /// <summary>
    /// Initialisation method.
    /// Gets current day moment and sets starting skybox.
    /// Next it starts checking the time.
    /// </summary>
    public void Start()
    {
        // Sets the sky instantly at start, so no 30 second fade plays on load.
        var timeOfDay = UpdateTimeOfDay();
        SetTimeOfDay(timeOfDay, true);
        _lastHour = TOD_Sky.Instance.Cycle.Hour;
        // The second texture slot always holds the evening set; only the first slot is swapped at
        // runtime.
        SetMaterialEveningTexture(EveningTextures);
    }

    /// <summary>
    /// Updates skybox status based by player time settings.
    /// </summary>
    public void Update()
    {
        // The hour going back means the sky's clock passed midnight: a new day on the island.
        if (TOD_Sky.Instance.Cycle.Hour < _lastHour)
        {
            MyPlayer.instance.statistic.daysCount++;
        }
        _lastHour = TOD_Sky.Instance.Cycle.Hour;

        var timeOfDay = UpdateTimeOfDay();

        // Acts only when the period changes, so a fade is not restarted every frame.
        if (timeOfDay != _timeOfDay)
        {
            SetTimeOfDay(timeOfDay);
        }
    }

    /// <summary>
    /// Each period includes its start hour, so an exact boundary hour such as 7.0 or 19.0 begins
    /// the next period.
    /// </summary>
    private TimeOfDay UpdateTimeOfDay()
    {
        if (TOD_Sky.Instance.Cycle.Hour >= _morningStart && TOD_Sky.Instance.Cycle.Hour < _dayStart)
        {
            return TimeOfDay.Morning;
        }
        else if (TOD_Sky.Instance.Cycle.Hour >= _dayStart && TOD_Sky.Instance.Cycle.Hour < _eveningStart)
        {
            return TimeOfDay.Day;
        }
        else if (TOD_Sky.Instance.Cycle.Hour >= _eveningStart && TOD_Sky.Instance.Cycle.Hour < _nightStart)
        {
            return TimeOfDay.Evening;
        }
        else if (TOD_Sky.Instance.Cycle.Hour >= _nightStart && TOD_Sky.Instance.Cycle.Hour < 24 || TOD_Sky.Instance.Cycle.Hour >= 0 && TOD_Sky.Instance.Cycle.Hour < _morningStart)
        {
            return TimeOfDay.Night;
        }

        // Fallback for an hour outside 0 to 24.
        return TimeOfDay.Day;
    }

    /// <summary>
    /// Updates skybox textures and cross-fade transition.
    /// </summary>
    /// <param name="timeOfDay">Time of the day.</param>
    private void SetTimeOfDay(TimeOfDay timeOfDay, bool instant = false)
    {
        _timeOfDay = timeOfDay;

        switch (timeOfDay)
        {
            case TimeOfDay.Day:

                SetMaterialTexture(DayTextures);
                // Kills any running fade before a new one starts, so two tweens never fight over
                // _Blend.
                SkyboxMaterial.DOKill(false);
                // Day and Night load their set into the first slot and fade _Blend from 1 to 0,
                // from the evening set toward the new one.
                SkyboxMaterial.SetFloat("_Blend", 1);
                if (instant)
                {
                    SkyboxMaterial.SetFloat("_Blend", 0);
                }
                else
                {
                    SkyboxMaterial.DOFloat(0, "_Blend", _swapDuration).SetEase(Ease.Linear);
                }
                break;
            case TimeOfDay.Night:

                SetMaterialTexture(NightTextures);
                // Here _Blend is set before DOKill, the reverse of the Day branch; with
                // DOKill(false) the end state stays 1 either way.
                SkyboxMaterial.SetFloat("_Blend", 1);
                SkyboxMaterial.DOKill(false);
                if (instant)
                {
                    SkyboxMaterial.SetFloat("_Blend", 0);
                }
                else
                {
                    SkyboxMaterial.DOFloat(0, "_Blend", _swapDuration).SetEase(Ease.Linear);
                }
                break;
            case TimeOfDay.Evening:
                SkyboxMaterial.DOKill(false);
                // Evening and Morning keep _Blend at 0 while loading the first slot, then fade it
                // to 1 toward the evening set.
                SkyboxMaterial.SetFloat("_Blend", 0);
                SetMaterialTexture(DayTextures);
                if (instant)
                {
                    SkyboxMaterial.SetFloat("_Blend", 1);
                }
                else
                {
                    SkyboxMaterial.DOFloat(1, "_Blend", _swapDuration).SetEase(Ease.Linear);
                }
                break;
            case TimeOfDay.Morning:
                SkyboxMaterial.DOKill(false);
                SkyboxMaterial.SetFloat("_Blend", 0);
                // Morning fades from the night set, so dawn passes from night into the evening set
                // before Day fades back out of it.
                SetMaterialTexture(NightTextures);
                if (instant)
                {
                    SkyboxMaterial.SetFloat("_Blend", 1);
                }
                else
                {
                    SkyboxMaterial.DOFloat(1, "_Blend", _swapDuration).SetEase(Ease.Linear);
                }
                break;
        }
    }

    /// <summary>
    /// Method of applying textures to skybox material.
    /// </summary>
    /// <param name="texturesToSwap">List of textures.</param>
    private void SetMaterialTexture(List<Texture> texturesToSwap)
    {
        SkyboxMaterial.SetTexture("_FrontTex", texturesToSwap[0]);
        SkyboxMaterial.SetTexture("_BackTex", texturesToSwap[1]);
        SkyboxMaterial.SetTexture("_LeftTex", texturesToSwap[2]);
        SkyboxMaterial.SetTexture("_RightTex", texturesToSwap[3]);
        SkyboxMaterial.SetTexture("_UpTex", texturesToSwap[4]);
        SkyboxMaterial.SetTexture("_DownTex", texturesToSwap[5]);
    }

    /// <summary>
    /// Fills the second texture slot, whose names end in 1; the same six-texture order applies.
    /// </summary>
    private void SetMaterialEveningTexture(List<Texture> texturesToSwap)
    {
        SkyboxMaterial.SetTexture("_FrontTex1", texturesToSwap[0]);
        SkyboxMaterial.SetTexture("_BackTex1", texturesToSwap[1]);
        SkyboxMaterial.SetTexture("_LeftTex1", texturesToSwap[2]);
        SkyboxMaterial.SetTexture("_RightTex1", texturesToSwap[3]);
        SkyboxMaterial.SetTexture("_UpTex1", texturesToSwap[4]);
        SkyboxMaterial.SetTexture("_DownTex1", texturesToSwap[5]);
    }
}
