using System;
using Welririx.Core;

namespace Welririx.MeterManagement.Water
{
    /// <summary>
    /// How sequence numbers are updated in a route; the values are the radio items' Values.
    /// </summary>
    public enum UpdSeqNumbersInRoute
    {
        /// <summary>
        /// The char values are stored as one-letter text and read back from its first character, so
        /// changing them breaks saved rows.
        /// </summary>
        UseNextAvailable = 'U',
        Renumber = 'R'
    }

    /// <summary>
    /// The water billing route setup business component.
    /// </summary>
    public interface IRouteSetup
    {
        Int64 RouteSetupKey { get; }
        Int32 StartSequenceNumber { get; set; }
        Int32 SequenceNumberInterval { get; set; }
        UpdSeqNumbersInRoute UpdateSequenceNumberOption { get; set; }

        Result LoadRouteSetup();
        Result AddRouteSetup();
        Result UpdateRouteSetup();
    }
}
