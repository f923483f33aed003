/*
 * A BaseScript subclass holding only an empty public constructor, adding no behaviour.
 */
using UnityEngine;
using Assets.Scripts.Manager;
using com.valritix.reqeust;
using Entity.Request;
using Entity;
using Entity.Response;
using NameGenerator;

public class SelectPlayerName:BaseScript {
    public SelectPlayerName()
    {

    }
}
