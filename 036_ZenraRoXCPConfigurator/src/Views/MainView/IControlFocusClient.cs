/*
 * Exposes Enter and Leave events so that callers can observe focus changes.
 */
using System;

namespace ZenraRo.XCPConfigurator.Views.MainView
{
    interface IControlFocusClient
    {
        event EventHandler Enter;
        event EventHandler Leave;
    }
}
