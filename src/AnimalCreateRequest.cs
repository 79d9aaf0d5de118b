/*
 * Holds the data needed to spawn one animal: type, pose, health and a time tick, plus optional
 * taming, buff and axis settings. Its six constructors each turn on one combination of these, and
 * each sets the matching flag.
 */
using UnityEngine;

public class AnimalCreateRequest {
    public AnimalType animalType;
    public Vector3 position;
    public Quaternion rotation;
    public float health;
    /// <summary>
    /// True only when favorability and probability were supplied; the other constructors leave both
    /// at 0.
    /// </summary>
    public bool setTamingFlag;
    public float favorability;
    public int probability;

    /// <summary>
    /// None unless a buff constructor is used; buffLevel and buffPassedTime then stay 0.
    /// </summary>
    public BuffType buffType;
    public int buffLevel;
    public float buffPassedTime;

    public int lastTimeTick;

    /// <summary>
    /// True only when a centerAxis was passed; otherwise centerAxis keeps its default value.
    /// </summary>
    public bool checkAxis;
    public Vector3i centerAxis;

    /// <summary>
    /// Plain request: no taming, no buff and no axis check.
    /// </summary>
    public AnimalCreateRequest(AnimalType type, Vector3 pos, Quaternion rotation, float health, int timeTick) {
        this.animalType = type;
        this.position = pos;
        this.rotation = rotation;
        this.health = health;
        setTamingFlag = false;

        buffType = BuffType.None;

        this.lastTimeTick = timeTick;

        checkAxis = false;
    }

    /// <summary>
    /// Taming request without a buff.
    /// </summary>
    public AnimalCreateRequest(AnimalType type, Vector3 pos, Quaternion rotation, float health, int timeTick, float favorability, int probability) {
        this.animalType = type;
        this.position = pos;
        this.rotation = rotation;
        this.health = health;
        this.favorability = favorability;
        this.probability = probability;
        setTamingFlag = true;

        buffType = BuffType.None;

        this.lastTimeTick = timeTick;

        checkAxis = false;
    }

    /// <summary>
    /// Buff request with no taming and no axis check.
    /// </summary>
    public AnimalCreateRequest(AnimalType type, Vector3 pos, Quaternion rotation, float health, int timeTick, BuffType buffType, int buffLevel, float buffPassedTime) {
        this.animalType = type;
        this.position = pos;
        this.rotation = rotation;
        this.health = health;
        setTamingFlag = false;

        this.buffType = buffType;
        this.buffLevel = buffLevel;
        this.buffPassedTime = buffPassedTime;

        this.lastTimeTick = timeTick;

        checkAxis = false;
    }

    /// <summary>
    /// Buff request that also carries the centerAxis check.
    /// </summary>
    public AnimalCreateRequest(AnimalType type, Vector3 pos, Quaternion rotation, float health, int timeTick, BuffType buffType, int buffLevel, float buffPassedTime, Vector3i centerAxis) {
        this.animalType = type;
        this.position = pos;
        this.rotation = rotation;
        this.health = health;
        setTamingFlag = false;

        this.buffType = buffType;
        this.buffLevel = buffLevel;
        this.buffPassedTime = buffPassedTime;

        this.lastTimeTick = timeTick;

        checkAxis = true;
        this.centerAxis = centerAxis;
    }

    /// <summary>
    /// Taming and buff together, with no axis check.
    /// </summary>
    public AnimalCreateRequest(AnimalType type, Vector3 pos, Quaternion rotation, float health, int timeTick, float favorability, int probability, BuffType buffType, int buffLevel, float buffPassedTime) {
        this.animalType = type;
        this.position = pos;
        this.rotation = rotation;
        this.health = health;
        this.favorability = favorability;
        this.probability = probability;
        setTamingFlag = true;

        this.buffType = buffType;
        this.buffLevel = buffLevel;
        this.buffPassedTime = buffPassedTime;

        this.lastTimeTick = timeTick;

        checkAxis = false;
    }

    /// <summary>
    /// All options at once: taming, buff and the centerAxis check.
    /// </summary>
    public AnimalCreateRequest(AnimalType type, Vector3 pos, Quaternion rotation, float health, int timeTick, float favorability, int probability, BuffType buffType, int buffLevel, float buffPassedTime, Vector3i centerAxis) {
        this.animalType = type;
        this.position = pos;
        this.rotation = rotation;
        this.health = health;
        this.favorability = favorability;
        this.probability = probability;
        setTamingFlag = true;

        this.buffType = buffType;
        this.buffLevel = buffLevel;
        this.buffPassedTime = buffPassedTime;

        this.lastTimeTick = timeTick;

        checkAxis = true;
        this.centerAxis = centerAxis;
    }
}
