// Stand-in for the host's DENM cause codes (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The DENM cause codes.
    /// </summary>
    public enum WlanCauseCodeType
    {
        Accident = 0,
        AccidentWarning = 1,
        AdverseWeatherConditionAdhesion = 2,
        AdverseWeatherConditionExtremeWeatherCondition = 3,
        AdverseWeatherConditionPrecipitation = 4,
        AdverseWeatherConditionVisibility = 5,
        AdverseWeatherCondition_Adhesion = 6,
        AdverseWeatherCondition_ExtremeWeatherCondition = 7,
        AdverseWeatherCondition_Precipitation = 8,
        AdverseWeatherCondition_Visibility = 9,
        AnimalOnTheRoad = 10,
        AquaplaningWarning = 11,
        CollisionRisk = 12,
        CrossingCollisionRisk = 13,
        DangerousEndOfQueue = 14,
        DangerousSituation = 15,
        EmergencyVehicleApproaching = 16,
        HazardousLocationAnimalOnTheRoad = 17,
        HazardousLocationDangerousCurve = 18,
        HazardousLocationObstacle = 19,
        HazardousLocationSurfaceCondition = 20,
        HumanPresenceOnTheRoad = 21,
        HumanProblem = 22,
        Incident_OngoingRegulations_in_effect = 23,
        ObstacleOnTheRoad = 24,
        PostCrash = 25,
        RescueAndRecoveryWorkInProgress = 26,
        Reserved = 27,
        RoadWorks = 28,
        Roadworks = 29,
        SignalViolation = 30,
        SignalViolationWarning = 31,
        SlowVehicle = 32,
        StationaryVehicle = 33,
        TrafficCondition = 34,
        VehicleBreakdown = 35,
        VehiclesSlowingDown = 36,
        WrongWayDriving = 37
    }
}
