/*
 * Defines conversation phases as combinable flags, plus an interface for types exposing a Name.
 */
using System;
using UnityEngine;
[Flags]
public enum ActionPhase { PreConversation = 1, PostConversation = 2 }
public interface WrappedItemTemplate
{
    string Name { get; }
}
