/*
 * Identifies a piece of UI data by a read-only Id for UIRoot's update, show and hide calls.
 */
using System;

namespace DalreTro.UI
{
    public interface UIInfo
    {
        String Id { get; }
    }
}
