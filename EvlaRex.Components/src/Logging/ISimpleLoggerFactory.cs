/*
 * Hands out loggers for a type, given either as a generic argument or as a Type, with an optional
 * node name.
 */
using System;

namespace EvlaRex.Components.Logging
{
    public interface ISimpleLoggerFactory
    {
        ISimpleLogger GetLogger<T>(string nodo = "")
            where T : class;

        ISimpleLogger GetLogger(Type logType, string nodo = "");
    }
}
