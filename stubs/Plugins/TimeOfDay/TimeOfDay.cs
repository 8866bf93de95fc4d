// Stand-in for the Time of Day plug-in: the sky's clock and its weather and cloud kinds, without rendering.
using System;
using UnityEngine;

public enum TOD_CloudType { None, Few, Scattered, Broken, Overcast }

public enum TOD_WeatherType { Clear, Rain, Storm, Fog }

public class TOD_CycleParameters
{
    /// <summary>Hour of the day, 0 to 24, moved by a TOD_Time clock in the scene or set.</summary>
    public float Hour = 12f;
}

/// <summary>The scene's sky; Instance is the one that woke last and is not destroyed.</summary>
public class TOD_Sky : MonoBehaviour
{
    public static TOD_Sky Instance { get; private set; }

    public TOD_CycleParameters Cycle = new TOD_CycleParameters();

    void Awake() => Instance = this;

    void OnDestroy()
    {
        if (ReferenceEquals(Instance, this)) Instance = null;
    }
}

/// <summary>The sky's clock: on the sky's object, it moves the hour on in (scaled) time, a day every DayLengthInMinutes.</summary>
public class TOD_Time : MonoBehaviour
{
    public float DayLengthInMinutes = 30f;

    void Update()
    {
        var cycle = GetComponent<TOD_Sky>().Cycle;
        cycle.Hour = (cycle.Hour + Time.deltaTime * 24f / (DayLengthInMinutes * 60f)) % 24f;
    }
}

/// <summary>One weather preset.</summary>
public class TOD_Weather
{
    public TOD_WeatherType Weather;

    /// <summary>One preset per weather kind, in the enum's order (the admin panel's weather list).</summary>
    public static readonly TOD_Weather[] weathers =
        Array.ConvertAll(Enum.GetValues<TOD_WeatherType>(), w => new TOD_Weather { Weather = w });
}
