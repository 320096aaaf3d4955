// Stand-in for the game's car: the host sets its speed; it moves nothing by itself.
using UnityEngine;

namespace Il2CppScheduleOne.Vehicles;

public sealed class LandVehicle : Component
{
    public AnimationCurve motorTorque { get; set; } = AnimationCurve.Linear(0f, 0f, 1f, 1f);

    public float Speed_Kmh { get; set; }
}
