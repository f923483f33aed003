/*
 * Component with no members of its own beyond what BaseScript provides.
 */
using UnityEngine;
using Assets.Scripts.Script.Internet;
using Entity.Response;
using Game.Utils;
using Ps;
using Assets.Scripts.Script.Manager;
using Assets.Scripts.Script.Crack;

public class TouristView : BaseScript {
}
