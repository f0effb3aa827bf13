/*
 * Defines an exception whose constructors all forward to Exception, carrying a message, an
 * optional cause, or serialized state.
 */
using System;
using System.Runtime.Serialization;

namespace ZenraRo.XCPConfigurator.Persistency
{
  /// <summary>
  /// Thrown by persistence item classes.
  /// </summary>
  class VXcpPersistencyException : Exception
  {
    public VXcpPersistencyException(string message) : base(message) { }

    /// <summary>
    /// The wrapped exception stays reachable as InnerException.
    /// </summary>
    public VXcpPersistencyException(string message, Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Rebuilds the exception from serialized data through the base constructor.
    /// </summary>
    public VXcpPersistencyException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
