/*
 * Field attribute that holds a float minimum and maximum, exposed to Unity editor code as a
 * PropertyAttribute.
 */
using System;

using UnityEngine;

namespace DalreTro.UI 
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class DualRange : PropertyAttribute
    {
        public float min;
        public float max;

        public DualRange(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
