using System;

/// <summary>
/// The engine pitch levels of a car; PlayerCar_Script1 holds them but reads none.
/// </summary>
[Serializable]
public class PitchLevels
{
}
