/*
 * Declares a BaseScript subclass whose only member is an empty public constructor, so it adds no
 * behaviour of its own.
 */
using UnityEngine;
using Assets.Scripts.Manager;
using Games.UnityBall.Entity;
using Entity;
using Entity.Response;
using Entity.Request;
using Assets.Scripts.Manager.generated;
using Assets.Scripts.Game.Event;
using com.valritix.reqeust;
using Assets.Scripts.Game.Utility;

public class RegisterView : BaseScript
{
    public RegisterView()
    {

    }
}
