/*
 * Describes one recorded action and makes two records equal when their ActionName strings match
 * exactly, so the Contains check in ActionHistoryControl.Add rejects a repeated name whatever its
 * ActionCount.
 */
using System;

namespace VeldeZo.Components.GeologicalAnalysisWindow.Controls
{
    /// <summary>
    /// Record of an action taken in the analysis window
    /// </summary>
    public class ActionHistoryItem : IEquatable<ActionHistoryItem>
    {
        public string ActionName { get; set; }
        /// <summary>
        /// Not part of equality or the hash: two items named "Load  &gt;&gt;" with counts 1 and 3
        /// compare equal.
        /// </summary>
        public int ActionCount { get; set; }

        public bool Equals(ActionHistoryItem other)
        {
            if (ReferenceEquals(this, other))
                return true;

            return ActionName.Equals(other.ActionName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            var other = obj as ActionHistoryItem;
            if (other == null)
                return false;

            return ActionName.Equals(other.ActionName);
        }

        /// <summary>
        /// Hashes only the name, to match both Equals overloads so that hashed collections agree
        /// with them.
        /// </summary>
        public override int GetHashCode()
        {
            return ActionName.GetHashCode();
        }
    }
}
