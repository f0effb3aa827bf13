/*
 * Wraps one received Car2x application event as a map item presenter and derives a display event
 * category from the event's application type and cause codes. A factory builds presenters with
 * fixed display flags and fills in the originating node name from a data manager. Serialization
 * stores only the derived category, because the wrapped event is not written. After
 * deserialization the wrapped event is null, so the category comes from the stored value until a
 * new event is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JaldaNex.Serialization;
using JaldaNex.Wlan;
using System.Runtime.Serialization;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Map item for one application event; the category reported by EventType is recomputed from
    /// the wrapped event on every read.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class EventItemPresenter : ConfiguredMapItemPresenter, ISerializable
    {
        #region constructor & destructor

        /// <summary>
        /// White and 0 are fixed base-class values for every event item, so only the three display
        /// flags come from the caller.
        /// </summary>
        public EventItemPresenter(Car2xApplicationEvent car2xApplicationEvent,
                                  bool show, bool pinned, bool autoScroll)
            : base(show, pinned, autoScroll, Color.White, 0)
        {
            // The wrapped event is the source for EventType on every read; the name, device id,
            // identity and hash below are copied once here and are not refreshed if
            // ApplicationEvent is later replaced.
            mCar2xApplicationEvent = car2xApplicationEvent;

            mShow = show;
            mPinned = pinned;
            mAutoScroll = autoScroll;
            Name = (mCar2xApplicationEvent != null) ? mCar2xApplicationEvent.EventName : "";
            mDeviceID = (mCar2xApplicationEvent != null) ? mCar2xApplicationEvent.DeviceId : 0;
            // Starts empty; EventItemPresenterFactory.TrySetOriginator fills it only when a node
            // matches the event's device id.
            EventOriginator = "";
            // The numeric identity is stored as decimal text, so AppEventIdentity can parse it
            // back, e.g. 42 becomes "42" and reads back as 42.
            Id = mCar2xApplicationEvent.AppEventIdentity.ToString();
            this.EventHashId = mCar2xApplicationEvent.Hash;
            IsMarked = false;
        }

        /// <summary>
        /// Internal flag with no effect inside this class; every new presenter starts unmarked.
        /// </summary>
        internal bool IsMarked { get; set; }

        /// <summary>
        /// Deserialization path; the wrapped event is not restored here, so EventType relies on the
        /// value read below.
        /// </summary>
        protected EventItemPresenter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Should the Serialization succeed all good, if not leave it empty
            try
            {
                // Any failure, such as a stream without an "EventType" entry, is swallowed and the
                // field keeps its default of Unknown.
                mEventTypePersisted = (EventType)info.GetInt32("EventType");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the category as currently derived from the wrapped event, so a saved live
        /// presenter reloads with the same category even though the event itself is not saved.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("EventType", (int)EventType);
        }
        #endregion

        #region properties

        [Browsable(false)]
        public ulong AppEventIdentity
        {
            // Parses the stored text each time; a non-numeric Id throws a FormatException from
            // Convert.ToUInt64.
            get { return Convert.ToUInt64(Id); }
            set { this.Id = value.ToString(); }
        }

        public string EventName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Fallback category, read back during deserialization and returned only when no event is
        /// wrapped.
        /// </summary>
        EventType mEventTypePersisted = EventType.Unknown;

        /// <summary>
        /// Recomputed on every read, so assigning ApplicationEvent changes the result at once.
        /// </summary>
        public EventType EventType
        {
            get
            {
                // Return persisted event type if Car2xApplicationEvent instance is missing.
                if (mCar2xApplicationEvent == null)
                {
                    return mEventTypePersisted;
                }

                // Only IVIM, RSA, BSM, DENM and USBSM are mapped; every other application type
                // leaves the switch and gives Unknown.
                switch (mCar2xApplicationEvent.AppEventType)
                {
                    case WlanAppEventType.IVIM:
                        return EventType.DangerousSituation;
                    case WlanAppEventType.RSA:
                        return EventType.EmergencyVehicleApproaching;
                    case WlanAppEventType.BSM:
                        return EventType.Roadworks;
                    case WlanAppEventType.DENM:
                        // For DENM messages the category depends on the cause code, and for the
                        // dangerous-situation cause code also on the sub code.
                        WlanCauseCodeType eventType = Car2xAppEventData.AsDENMGeneric(mCar2xApplicationEvent).EventCode;
                        long? eventSubCode = Car2xAppEventData.AsDENMGeneric(mCar2xApplicationEvent).EventSubCode;

                        switch (eventType)
                        {
                            case WlanCauseCodeType.Reserved:
                                return EventType.Unknown;
                            case WlanCauseCodeType.TrafficCondition:
                                return EventType.TrafficJam;
                            case WlanCauseCodeType.Accident:
                                return EventType.Accident;
                            case WlanCauseCodeType.Roadworks:
                                return EventType.Roadworks;
                            case WlanCauseCodeType.AdverseWeatherConditionAdhesion:
                                return EventType.AdverseWeatherConditionAdhesion;
                            case WlanCauseCodeType.HazardousLocationAnimalOnTheRoad:
                                return EventType.HazardousLocationAnimalOnRoad;
                            case WlanCauseCodeType.HazardousLocationDangerousCurve:
                                return EventType.HazardousLocationDangerousCurve;
                            case WlanCauseCodeType.HazardousLocationObstacle:
                                return EventType.HazardousLocationObstacle;
                            case WlanCauseCodeType.HazardousLocationSurfaceCondition:
                                return EventType.HazardousLocationSurfaceCondition;
                            case WlanCauseCodeType.HumanPresenceOnTheRoad:
                                return EventType.HumanPresenceOnTheRoad;
                            case WlanCauseCodeType.WrongWayDriving:
                                return EventType.WrongWayDriving;
                            case WlanCauseCodeType.RescueAndRecoveryWorkInProgress:
                                return EventType.RescueAndRecoveryWorkInProgress;
                            case WlanCauseCodeType.AdverseWeatherConditionExtremeWeatherCondition:
                                return EventType.AdverseWeatherConditionExtremeWeatherCondition;
                            case WlanCauseCodeType.AdverseWeatherConditionVisibility:
                                return EventType.AdverseWeatherConditionVisibility;
                            case WlanCauseCodeType.AdverseWeatherConditionPrecipitation:
                                return EventType.AdverseWeatherConditionPrecipitation;
                            case WlanCauseCodeType.SlowVehicle:
                                return EventType.SlowTrafficAhead;
                            case WlanCauseCodeType.DangerousEndOfQueue:
                                return EventType.EndOfQueue;
                            case WlanCauseCodeType.VehicleBreakdown:
                                return EventType.VehicleBreakDown;
                            case WlanCauseCodeType.PostCrash:
                                return EventType.PostCrash;
                            case WlanCauseCodeType.HumanProblem:
                                return EventType.HumanProblem;
                            case WlanCauseCodeType.StationaryVehicle:
                                return EventType.StationaryVehicle;
                            case WlanCauseCodeType.EmergencyVehicleApproaching:
                                return EventType.EmergencyVehicleApproaching;
                            case WlanCauseCodeType.CollisionRisk:
                                return EventType.CollisionRisk;
                            case WlanCauseCodeType.SignalViolation:
                                return EventType.SignalViolation;
                            case WlanCauseCodeType.DangerousSituation:
                                // The sub code is nullable; null matches no numeric case and falls
                                // to default, giving DangerousSituation. For example, sub code 5
                                // gives EmergencyBreaking and 7 gives CollisionRisk.
                                switch (eventSubCode)
                                {
                                    case 0:
                                        return EventType.DangerousSituation;
                                    case 1:
                                    case 5:
                                    case 6:
                                        return EventType.EmergencyBreaking;
                                    case 2:
                                        return EventType.PreCrash;
                                    case 3:
                                        return EventType.StabilityControlActivated;
                                    case 4:
                                        return EventType.AbsActivated;
                                    case 7:
                                        return EventType.CollisionRisk;
                                    default:
                                        return EventType.DangerousSituation;
                                }
                            // Any cause code not listed, including values outside the listed
                            // members, maps to Unknown.
                            default:
                                return EventType.Unknown;
                        }
                    case WlanAppEventType.USBSM:
                       // Matches only a flags value equal to one listed member; any other value
                       // gives Unknown.
                       switch (Car2xAppEventData.AsUSBSMEvents(mCar2xApplicationEvent).VehicleEventFlags)
                        {
                           case VehicleEventFlagsUSBBSM.AbsWarning:
                               return EventType.AbsActivated;
                           case VehicleEventFlagsUSBBSM.AirBagDeployment:
                               return EventType.AirBagDeployment;
                           case VehicleEventFlagsUSBBSM.DisabledVehicle:
                               return EventType.StationaryVehicle;
                           case VehicleEventFlagsUSBBSM.FlatTire:
                               return EventType.FlatTire;
                           case VehicleEventFlagsUSBBSM.HardBraking:
                               return EventType.EmergencyBreaking;
                           case VehicleEventFlagsUSBBSM.HazardLightsOn:
                               return EventType.HazardLightsOn;
                           case VehicleEventFlagsUSBBSM.HazardousMaterials:
                               return EventType.HazardousMaterials;
                           case VehicleEventFlagsUSBBSM.LightsChanged:
                               return EventType.LightsChanged;
                           case VehicleEventFlagsUSBBSM.StabilityCntrl:
                               return EventType.StabilityControlActivated;
                           case VehicleEventFlagsUSBBSM.StopLineViolation:
                               return EventType.StopLineViolation;
                           case VehicleEventFlagsUSBBSM.TractCntrl:
                               return EventType.TractionControlLoss;
                           case VehicleEventFlagsUSBBSM.WipersChanged:
                               return EventType.WipersChanged;
                           case VehicleEventFlagsUSBBSM.Reserved1:
                               return EventType.Unknown;
                           default:
                               return EventType.Unknown;
                        }
                    default:
                        break;
                }
                return EventType.Unknown;
            }
        }

        public string EventOriginator { get; set; }

        /// <summary>
        /// Setting null switches EventType to the persisted fallback, while Name, Id and
        /// EventHashId keep the values copied in the constructor.
        /// </summary>
        public Car2xApplicationEvent ApplicationEvent
        {
            get { return mCar2xApplicationEvent; }
            set { mCar2xApplicationEvent = value; }
        }

        private Car2xApplicationEvent mCar2xApplicationEvent = null;

        #endregion
    }

    #region EventItemPresenterFactory

    public class EventItemPresenterFactory
    {
        /// <summary>
        /// Looks up the node by the event's device id; when no node is found the presenter's
        /// originator is left unchanged.
        /// </summary>
        public void TrySetOriginator(ICar2xDataManager dataMgr, Car2xApplicationEvent car2xApplicationEvent, EventItemPresenter presenter)
        {
            ICar2xNode its_node = dataMgr.GetItsNodeByDeviceId(car2xApplicationEvent.DeviceId);

            if (its_node != null)
            {
                presenter.EventOriginator = its_node.Name;
            }
        }

        public EventItemPresenter GetEventItemPresenter(Car2xApplicationEvent car2xApplicationEvent, ICar2xDataManager dataMgr)
        {
            EventItemPresenter presenter = null;
            // Factory presenters are always shown, not pinned and without auto-scroll.
            presenter = new EventItemPresenter(car2xApplicationEvent, true, false, false);
            // The originator must be set after construction, because the constructor always clears
            // it to an empty string.
            TrySetOriginator(dataMgr, car2xApplicationEvent, presenter);
            return presenter;
        }
    }
    #endregion

    /// <summary>
    /// BindingList raises ListChanged notifications when presenters are added, removed or replaced,
    /// so bound views can follow the collection.
    /// </summary>
    public class EventInfoPresenterList : BindingList<EventItemPresenter>
    {
    }
}
