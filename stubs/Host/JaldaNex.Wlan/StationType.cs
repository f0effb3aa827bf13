// Stand-in for the host's ITS station types (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The ITS station types.
    /// </summary>
    public enum StationType
    {
        BIKE = 0,
        BUS = 1,
        CAR = 2,
        Infrastructure = 3,
        MOPED = 4,
        MOTORBIKE = 5,
        Other = 6,
        PEDESTRIAN = 7,
        PersonalStation = 8,
        RSU = 9,
        RSU_ROADSIDE_STATION = 10,
        RSU_TRAFFIC_LIGHT = 11,
        RoadSideUnit = 12,
        SPECIAL_VEHICLE = 13,
        TRAM = 14,
        TRUCK = 15,
        Unknown = 16,
        VAN = 17,
        VehicleStation = 18
    }
}
