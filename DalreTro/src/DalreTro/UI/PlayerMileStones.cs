/*
 * Wraps a map from milestone id to an integer value; CompleteUserProfile applies only keys that
 * match a milestone's id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DalreTro.UI
{
    public struct PlayerMileStones
    {
        public IDictionary<string, int> milestones;

        public PlayerMileStones(IDictionary<string, int> milestones)
        {
            this.milestones = milestones;
        }
    }
}
