using System.Globalization;
using System.Resources;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// The strings and images of the map window (Resource.resx).
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("JaldaNex.MapWindow.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_ABS.
        /// </summary>
        internal static string AppEvent_ABS
        {
            get { return ResourceManager.GetString("AppEvent_ABS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_AirbagDeployment.
        /// </summary>
        internal static string AppEvent_AirbagDeployment
        {
            get { return ResourceManager.GetString("AppEvent_AirbagDeployment", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_CollisionRiskWarning.
        /// </summary>
        internal static string AppEvent_CollisionRiskWarning
        {
            get { return ResourceManager.GetString("AppEvent_CollisionRiskWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_DangerousEndOfQueue.
        /// </summary>
        internal static string AppEvent_DangerousEndOfQueue
        {
            get { return ResourceManager.GetString("AppEvent_DangerousEndOfQueue", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_DangerousSituation.
        /// </summary>
        internal static string AppEvent_DangerousSituation
        {
            get { return ResourceManager.GetString("AppEvent_DangerousSituation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_ESP.
        /// </summary>
        internal static string AppEvent_ESP
        {
            get { return ResourceManager.GetString("AppEvent_ESP", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_EmergencyElectronicBrakeLight.
        /// </summary>
        internal static string AppEvent_EmergencyElectronicBrakeLight
        {
            get { return ResourceManager.GetString("AppEvent_EmergencyElectronicBrakeLight", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_EmergencyVehicleWarning.
        /// </summary>
        internal static string AppEvent_EmergencyVehicleWarning
        {
            get { return ResourceManager.GetString("AppEvent_EmergencyVehicleWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_FlatTire.
        /// </summary>
        internal static string AppEvent_FlatTire
        {
            get { return ResourceManager.GetString("AppEvent_FlatTire", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_HazardLights.
        /// </summary>
        internal static string AppEvent_HazardLights
        {
            get { return ResourceManager.GetString("AppEvent_HazardLights", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_HazardousMaterials.
        /// </summary>
        internal static string AppEvent_HazardousMaterials
        {
            get { return ResourceManager.GetString("AppEvent_HazardousMaterials", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_HumanPresenceOnTheRoad.
        /// </summary>
        internal static string AppEvent_HumanPresenceOnTheRoad
        {
            get { return ResourceManager.GetString("AppEvent_HumanPresenceOnTheRoad", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_IntersectionCollisionWarning.
        /// </summary>
        internal static string AppEvent_IntersectionCollisionWarning
        {
            get { return ResourceManager.GetString("AppEvent_IntersectionCollisionWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_LightsChanged.
        /// </summary>
        internal static string AppEvent_LightsChanged
        {
            get { return ResourceManager.GetString("AppEvent_LightsChanged", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_PostCrashWarning.
        /// </summary>
        internal static string AppEvent_PostCrashWarning
        {
            get { return ResourceManager.GetString("AppEvent_PostCrashWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_PreCrash.
        /// </summary>
        internal static string AppEvent_PreCrash
        {
            get { return ResourceManager.GetString("AppEvent_PreCrash", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_RescueAndRecovery.
        /// </summary>
        internal static string AppEvent_RescueAndRecovery
        {
            get { return ResourceManager.GetString("AppEvent_RescueAndRecovery", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_RoadHazard_Animal.
        /// </summary>
        internal static string AppEvent_RoadHazard_Animal
        {
            get { return ResourceManager.GetString("AppEvent_RoadHazard_Animal", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_RoadHazard_Obstacle.
        /// </summary>
        internal static string AppEvent_RoadHazard_Obstacle
        {
            get { return ResourceManager.GetString("AppEvent_RoadHazard_Obstacle", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_RoadHazard_SurfaceCondition.
        /// </summary>
        internal static string AppEvent_RoadHazard_SurfaceCondition
        {
            get { return ResourceManager.GetString("AppEvent_RoadHazard_SurfaceCondition", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_RoadWorksWarning.
        /// </summary>
        internal static string AppEvent_RoadWorksWarning
        {
            get { return ResourceManager.GetString("AppEvent_RoadWorksWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_SignalViolationWarning.
        /// </summary>
        internal static string AppEvent_SignalViolationWarning
        {
            get { return ResourceManager.GetString("AppEvent_SignalViolationWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_SlowVehicleIndication.
        /// </summary>
        internal static string AppEvent_SlowVehicleIndication
        {
            get { return ResourceManager.GetString("AppEvent_SlowVehicleIndication", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_StationaryVehicleWarning.
        /// </summary>
        internal static string AppEvent_StationaryVehicleWarning
        {
            get { return ResourceManager.GetString("AppEvent_StationaryVehicleWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_StopLineViolation.
        /// </summary>
        internal static string AppEvent_StopLineViolation
        {
            get { return ResourceManager.GetString("AppEvent_StopLineViolation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_TractionControlLoss.
        /// </summary>
        internal static string AppEvent_TractionControlLoss
        {
            get { return ResourceManager.GetString("AppEvent_TractionControlLoss", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_TrafficCondition.
        /// </summary>
        internal static string AppEvent_TrafficCondition
        {
            get { return ResourceManager.GetString("AppEvent_TrafficCondition", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_UnknownEvent.
        /// </summary>
        internal static string AppEvent_UnknownEvent
        {
            get { return ResourceManager.GetString("AppEvent_UnknownEvent", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_WeatherWarning.
        /// </summary>
        internal static string AppEvent_WeatherWarning
        {
            get { return ResourceManager.GetString("AppEvent_WeatherWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_WipersChanged.
        /// </summary>
        internal static string AppEvent_WipersChanged
        {
            get { return ResourceManager.GetString("AppEvent_WipersChanged", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AppEvent_WrongWayDriving.
        /// </summary>
        internal static string AppEvent_WrongWayDriving
        {
            get { return ResourceManager.GetString("AppEvent_WrongWayDriving", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AxNotFound.
        /// </summary>
        internal static string AxNotFound
        {
            get { return ResourceManager.GetString("AxNotFound", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to AxNotRegistered.
        /// </summary>
        internal static string AxNotRegistered
        {
            get { return ResourceManager.GetString("AxNotRegistered", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Bike.
        /// </summary>
        internal static string Bike
        {
            get { return ResourceManager.GetString("Bike", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Blue.
        /// </summary>
        internal static string Blue
        {
            get { return ResourceManager.GetString("Blue", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Bus.
        /// </summary>
        internal static string Bus
        {
            get { return ResourceManager.GetString("Bus", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Car.
        /// </summary>
        internal static string Car
        {
            get { return ResourceManager.GetString("Car", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Gray.
        /// </summary>
        internal static string Gray
        {
            get { return ResourceManager.GetString("Gray", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Green.
        /// </summary>
        internal static string Green
        {
            get { return ResourceManager.GetString("Green", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to MacLayerAddress.
        /// </summary>
        internal static string MacLayerAddress
        {
            get { return ResourceManager.GetString("MacLayerAddress", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Magenta.
        /// </summary>
        internal static string Magenta
        {
            get { return ResourceManager.GetString("Magenta", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Manually.
        /// </summary>
        internal static string Manually
        {
            get { return ResourceManager.GetString("Manually", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Moped.
        /// </summary>
        internal static string Moped
        {
            get { return ResourceManager.GetString("Moped", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Motorbike.
        /// </summary>
        internal static string Motorbike
        {
            get { return ResourceManager.GetString("Motorbike", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to NonManually.
        /// </summary>
        internal static string NonManually
        {
            get { return ResourceManager.GetString("NonManually", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Pedestrian.
        /// </summary>
        internal static string Pedestrian
        {
            get { return ResourceManager.GetString("Pedestrian", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Private.
        /// </summary>
        internal static string Private
        {
            get { return ResourceManager.GetString("Private", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Public.
        /// </summary>
        internal static string Public
        {
            get { return ResourceManager.GetString("Public", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Red.
        /// </summary>
        internal static string Red
        {
            get { return ResourceManager.GetString("Red", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to RsuRoadsideStation.
        /// </summary>
        internal static string RsuRoadsideStation
        {
            get { return ResourceManager.GetString("RsuRoadsideStation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to RsuTrafficLight.
        /// </summary>
        internal static string RsuTrafficLight
        {
            get { return ResourceManager.GetString("RsuTrafficLight", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to SpecialVehicle.
        /// </summary>
        internal static string SpecialVehicle
        {
            get { return ResourceManager.GetString("SpecialVehicle", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to TitleLong.
        /// </summary>
        internal static string TitleLong
        {
            get { return ResourceManager.GetString("TitleLong", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Tram.
        /// </summary>
        internal static string Tram
        {
            get { return ResourceManager.GetString("Tram", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Truck.
        /// </summary>
        internal static string Truck
        {
            get { return ResourceManager.GetString("Truck", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Turquoise.
        /// </summary>
        internal static string Turquoise
        {
            get { return ResourceManager.GetString("Turquoise", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to UnknownStation.
        /// </summary>
        internal static string UnknownStation
        {
            get { return ResourceManager.GetString("UnknownStation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to White.
        /// </summary>
        internal static string White
        {
            get { return ResourceManager.GetString("White", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Yellow.
        /// </summary>
        internal static string Yellow
        {
            get { return ResourceManager.GetString("Yellow", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_ABS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_ABS", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_AirbagDeployment
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_AirbagDeployment", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_CollisionRiskWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_CollisionRiskWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_DangerousEndOfQueue
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_DangerousEndOfQueue", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_DangerousSituation
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_DangerousSituation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_ESP
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_ESP", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_EmergencyElectronicBrakeLight
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_EmergencyElectronicBrakeLight", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_EmergencyVehicleWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_EmergencyVehicleWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_FlatTire
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_FlatTire", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_HazardLight
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_HazardLight", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_HazardousMaterials
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_HazardousMaterials", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_HumanPresenceOnRoad
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_HumanPresenceOnRoad", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_Lights_Changed
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_Lights_Changed", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_PostCrashWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_PostCrashWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_PreCrashWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_PreCrashWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_RescueRecoveryProgress
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_RescueRecoveryProgress", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_RoadHazardAnimal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_RoadHazardAnimal", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_RoadHazardDangerousCurve
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_RoadHazardDangerousCurve", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_RoadHazardObstacles
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_RoadHazardObstacles", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_RoadHazardSurfaceCondition
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_RoadHazardSurfaceCondition", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_RoadWorksWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_RoadWorksWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_SignalViolationWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_SignalViolationWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_SlowVehicleIndication
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_SlowVehicleIndication", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_StationaryVehicleWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_StationaryVehicleWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_StopLineViolation
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_StopLineViolation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_TractionControlLoss
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_TractionControlLoss", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_TrafficCondition
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_TrafficCondition", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_UnknownEvent
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_UnknownEvent", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_WeatherWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_WeatherWarning", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_WipersChanged
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_WipersChanged", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AppEventDV_WrongWayDriving
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AppEventDV_WrongWayDriving", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorBlue
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorBlue", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorGray
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorGray", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorGreen
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorGreen", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorMagenta
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorMagenta", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorRed
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorRed", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorTurquoise
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorTurquoise", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorWhite
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorWhite", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ColorYellow
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ColorYellow", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeBike
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeBike", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeBus
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeBus", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeCar
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeCar", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeFireEngine
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeFireEngine", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeMen
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeMen", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeMofa
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeMofa", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeMotorBike
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeMotorBike", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeRsuRoadSideStation
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeRsuRoadSideStation", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeTrafficLight
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeTrafficLight", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeTram
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeTram", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StationTypeTruck
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StationTypeTruck", resourceCulture); }
        }
    }
}
