/*
 * Defines the energy and light values tied to each of four role states.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RoleMod{
    public RoleType type;
    public int enegy;
    public int light;
}

public enum RoleType{
    Rest,
    Working,
    Write,
    Sleep,
}
