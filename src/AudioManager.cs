/*
 * Plays game sounds through Unity AudioSources, gated by the sound and music switches in
 * GlobalData. Short overlapping effects borrow a source from the animal pool or the other pool
 * through GetFreeAudioSource. UI sounds, player voice, attacks, dig/eat, swimming and music each
 * have one dedicated source, so a new clip there replaces what was playing; attacks are the
 * exception and are skipped while one is still playing. Start applies both switches by enabling or
 * disabling sources and then starts the music, and each later Play or Stop call checks its switch
 * again.
 */
using UnityEngine;
using DiggingType = Block.DiggingType;

/// <summary>
/// 音效管理器
/// </summary>
public class AudioManager : MonoInstance<AudioManager>
{
    /// <summary>
    /// Selects which pool GetFreeAudioSource searches; any value other than Animal uses the other
    /// pool.
    /// </summary>
    private enum AudioPoolType
    {
        Animal,
        Other
    }
    
    /// <summary>
    /// 动物音效
    /// </summary>
    public AudioSource[] animalAudioSourcePool;

    /// <summary>
    /// 其他音效
    /// </summary>
    public AudioSource[] otherAudioSourcePool;

    /// <summary>
    /// 玩家的语音（受伤、死亡、跳）
    /// </summary>
    public AudioSource playerAudioSource;
    /// <summary>
    /// 按钮音效
    /// </summary>
    public AudioSource buttonAudioSource;
    /// <summary>
    /// 使用挖掘工具击打方块时发出的音效
    /// </summary>
    public AudioSource digAudioSource;
    /// <summary>
    /// 使用武器攻击时发出的音效
    /// </summary>
    public AudioSource attackAudioSource;

    /// <summary>
    /// 背景音乐
    /// </summary>
    public AudioSource backgroundMusic;

    /// <summary>
    /// 玩家游泳
    /// </summary>
    public AudioSource swimAudioSource;

    /// <summary>
    /// 射箭
    /// </summary>
    public AudioClip bowShootAudio;

    /// <summary>
    /// 箭击中敌人时的音效
    /// </summary>
    public AudioClip arrowHitAudio;

    // 挖方块的音效
    public AudioClip digDirtAudio;
    /// <summary>
    /// The finish clips play on a pooled source, while the matching digging loop clips play on
    /// digAudioSource.
    /// </summary>
    public AudioClip digDirtFinishAudio;

    public AudioClip digMineAudio;

    public AudioClip digMineFinishAudio;

    public AudioClip digWoodAudio;

    public AudioClip digWoodFinishAudio;

    public AudioClip digGrassAudio;

    public AudioClip digGrassFinishAudio;
    /// <summary>
    /// Plays on digAudioSource, so eating and digging cut each other off.
    /// </summary>
    public AudioClip foodAudio;

    /// <summary>
    /// 工具破坏时的提示
    /// </summary>
    public AudioClip toolBrokenAudio;

    /// <summary>
    /// 玩家受伤
    /// </summary>
    public AudioClip playerHitAudio;

    /// <summary>
    /// 玩家跳入中
    /// </summary>
    public AudioClip playerJumpDownAudio;

    /// <summary>
    /// 玩家死亡音效
    /// </summary>
    public AudioClip playerDeathAudio;

    /// <summary>
    /// fireHeal, iceArmor and arcaneUltra are chosen by gain type; the other magic clips are chosen
    /// by projectile type, for launch and for hit.
    /// </summary>
    public AudioClip fireShoot;
    public AudioClip fireHit;
    public AudioClip fireHeal;

    public AudioClip iceShoot;
    public AudioClip iceHit;
    public AudioClip iceArmor;

    public AudioClip arcaneShoot;
    public AudioClip arcaneHit;
    public AudioClip arcaneUltra;
    /// <summary>
    /// Every clip from button through waterSound plays on buttonAudioSource, so each one stops
    /// whichever of them is playing.
    /// </summary>
    public AudioClip button;
    public AudioClip error;
    public AudioClip blockInterface;
    public AudioClip chestOpen;
    public AudioClip chestClose;
    public AudioClip doorSound;
    public AudioClip waterSound;

    public AudioClip pickUpAudioClip;

    /// <summary>
    /// Returns the first idle source in the chosen pool. If every source is busy, Random.Range
    /// picks one, with an exclusive upper bound for ints (0–3 for four sources), and the caller's
    /// new clip cuts off that source's sound.
    /// </summary>
    private AudioSource GetFreeAudioSource(AudioPoolType poolType)
    {
        AudioSource[] pool = poolType == AudioPoolType.Animal?
            this.animalAudioSourcePool : this.otherAudioSourcePool;
        for (int i = 0; i < pool.Length; i++)
        {
            if (!pool[i].isPlaying)
            {
                return pool[i];
            }
        }
        return pool[Random.Range(0, pool.Length)];
    }

    /// <summary>
    /// 播放动物音效
    /// </summary>
    /// <param name="audioClip"></param>
    public void PlayAnimalAudio(AudioClip audioClip)
    {
        // A null clip is skipped quietly, so callers need not check for one.
        if (GlobalData.soundSwitch && audioClip != null)
        {
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Animal);
            audio.clip = audioClip;
            audio.Play();
        }
    }

    public void PlayArrowHitAudio()
    {
        if (GlobalData.soundSwitch)
        {
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            audio.clip = this.arrowHitAudio;
            audio.Play();
        }
    }

    public void PlayArrowShootAudio()
    {
        if (GlobalData.soundSwitch )
        {
			AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            audio.clip = this.bowShootAudio;
			audio.Play();
		}
    }

    /// <summary>
    /// 播放攻击音效
    /// </summary>
    /// <param name="audioClip"></param>
    public void PlayAttack(AudioClip audioClip)
    {
        // An attack sound is dropped, not restarted, while the previous one is still playing.
        if (GlobalData.soundSwitch && !attackAudioSource.isPlaying)
        {
            attackAudioSource.clip = audioClip;
            attackAudioSource.Play();
        }
    }

    public void PlayBlockInterface()
    {
        if (GlobalData.soundSwitch)
        {
            // Plays on the shared buttonAudioSource, replacing any UI sound already playing.
            this.buttonAudioSource.clip = this.blockInterface;
            this.buttonAudioSource.Play();
        }
    }

    public void PlayBlockWater()
    {
        if (GlobalData.soundSwitch)
        {
            this.buttonAudioSource.clip = this.waterSound;
            this.buttonAudioSource.Play();
        }
    }

    public void PlayButtonError()
    {
        if (GlobalData.soundSwitch)
        {
            this.buttonAudioSource.clip = this.error;
            this.buttonAudioSource.Play();
        }
    }

    /// <summary>
    /// 播放按钮音效
    /// </summary>
    public void PlayButtonSound()
    {
        if (GlobalData.soundSwitch)
        {
            this.buttonAudioSource.clip = this.button;
            this.buttonAudioSource.Play();
        }
    }

    public void PlayChestClose()
    {
        if (GlobalData.soundSwitch)
        {
            this.buttonAudioSource.clip = this.chestClose;
            this.buttonAudioSource.Play();
        }
    }

    public void PlayChestOpen()
    {
        if (GlobalData.soundSwitch)
        {
            this.buttonAudioSource.clip = this.chestOpen;
            this.buttonAudioSource.Play();
        }
    }

    /// <summary>
    /// 播放挖掘时音效
    /// </summary>
    /// <param name="digType"></param>
    public void PlayDigAudio(DiggingType digType)
    {
        if (GlobalData.soundSwitch)
        {
            // Wood, Rock and Dirt have their own loop clips; every other digging type, grass
            // included, uses the grass clip.
            if (digType == DiggingType.Wood)
            {
                this.digAudioSource.clip = this.digWoodAudio;
            }
            else if(digType==DiggingType.Rock)
            {
                this.digAudioSource.clip = this.digMineAudio;
            }
            else if (digType == DiggingType.Dirt)
            {
                this.digAudioSource.clip = this.digDirtAudio;
            }
            else 
            {
                this.digAudioSource.clip = this.digGrassAudio;
            }
            this.digAudioSource.Play();
        }
    }

    /// <summary>
    /// 挖掘结束的音效
    /// </summary>
    /// <param name="digType"></param>
    public void PlayDigFinishAudio(DiggingType digType)
    {
        if (GlobalData.soundSwitch)
        {
            // Uses a pooled source, so the finish sound overlaps the dig loop on digAudioSource
            // instead of replacing it.
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            if (digType == DiggingType.Wood)
            {
                audio.clip = this.digWoodFinishAudio;
            }
            else if (digType == DiggingType.Rock)
            {
                audio.clip = this.digMineFinishAudio;
            }
            else if (digType == DiggingType.Dirt)
            {
                audio.clip = this.digDirtFinishAudio;
            }
            else
            {
                audio.clip = this.digGrassFinishAudio;
            }
            audio.Play();
        }
    }

    public void PlayDoor()
    {
        if (GlobalData.soundSwitch)
        {
            this.buttonAudioSource.clip = this.doorSound;
            this.buttonAudioSource.Play();
        }
    }

    public void PlayDungeonMusic()
    {
        if (GlobalData.musicSwitch)
        {
            // Restarts the same backgroundMusic source that Start plays for normal music.
            this.backgroundMusic.Play();
        }
    }

    public void PlayEatAudio()
    {
        if (GlobalData.soundSwitch)
        {
            // Because eating reuses digAudioSource, StopEatAudio and StopDigAudio stop the same
            // source.
            this.digAudioSource.clip = this.foodAudio;
            this.digAudioSource.Play();
        }
    }

    public void PlayJumpDownAudio()
    {
        if (GlobalData.soundSwitch)
        {
            this.playerAudioSource.clip = this.playerJumpDownAudio;
            this.playerAudioSource.Play();
        }
    }

    public void PlayMagicAudio(GainType type)
    {
        if (GlobalData.soundSwitch)
        {
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            // The clip is cleared first so that a type without a clip plays nothing instead of the
            // clip left on the pooled source. Only Heal, Defence and Hypnosis have clips.
            audio.clip = null;
            if (type == GainType.Heal)
            {
                audio.clip = this.fireHeal;
            }
            else if (type == GainType.Defence)
            {
                audio.clip = this.iceArmor;
            }
            else if (type == GainType.Hypnosis)
            {
                audio.clip = this.arcaneUltra;
            }
            if (audio.clip != null)
            {
                audio.Play();
            }
        }
    }

    public void PlayMagicAudio(ProjectileType type)
    {
        if (GlobalData.soundSwitch)
        {
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            // Only Fireball, IceLance and Arcana have launch clips; other projectile types stay
            // silent.
            audio.clip = null;
            if (type == ProjectileType.Fireball)
            {
                audio.clip = this.fireShoot;
            }
            else if (type == ProjectileType.IceLance)
            {
                audio.clip = this.iceShoot;
            }
            else if (type == ProjectileType.Arcana)
            {
                audio.clip = this.arcaneShoot;
            }
            if (audio.clip != null)
            {
                audio.Play();
            }
        }
    }

    public void PlayMagicHit(ProjectileType type)
    {
        if (GlobalData.soundSwitch)
        {
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            // Uses the same type mapping as launches, but with the hit clips.
            audio.clip = null;
            if (type == ProjectileType.Fireball)
            {
                audio.clip = this.fireHit;
            }
            else if (type == ProjectileType.IceLance)
            {
                audio.clip = this.iceHit;
            }
            else if (type == ProjectileType.Arcana)
            {
                audio.clip = this.arcaneHit;
            }
            if (audio.clip != null)
            {
                audio.Play();
            }
        }
    }

    public void PlayPickUpAudio()
    {
        if (GlobalData.soundSwitch)
        {
            AudioSource audio = GetFreeAudioSource(AudioPoolType.Other);
            audio.clip = this.pickUpAudioClip;
            audio.Play();
        }
    }

    public void PlayPlayerDeathAudio()
    {
        if (GlobalData.soundSwitch)
        {
            this.playerAudioSource.clip = this.playerDeathAudio;
            this.playerAudioSource.Play();
        }
    }

    public void PlayPlayerHitAudio()
    {
        if (GlobalData.soundSwitch)
        {
            this.playerAudioSource.clip = this.playerHitAudio;
            this.playerAudioSource.Play();
        }
    }

    public void PlaySwimSound()
    {
        if (GlobalData.soundSwitch)
        {
            // Plays whatever clip is already set on swimAudioSource; this class never assigns one.
            this.swimAudioSource.Play();
        }
    }

    public void SetMusicEnable(bool enable)
    {
        // Toggles only the music source. SetSoundEnable leaves backgroundMusic alone, so the two
        // switches stay independent.
        this.backgroundMusic.enabled = enable;
    }
    public void SetSoundEnable(bool enable)
    {
        // Covers both pools and every dedicated effect source.
        foreach (AudioSource aud in animalAudioSourcePool)
        {
            aud.enabled = enable;
        }
        foreach (AudioSource aud in otherAudioSourcePool)
        {
            aud.enabled = enable;
        }
        this.attackAudioSource.enabled = enable;
        this.digAudioSource.enabled = enable;
        this.swimAudioSource.enabled = enable;
        this.buttonAudioSource.enabled = enable;
        this.playerAudioSource.enabled = enable;
    }

    void Start()
    {
        SetMusicEnable(GlobalData.musicSwitch);
        SetSoundEnable(GlobalData.soundSwitch);
        // Music starts whatever the switch says, but when music is off the source was just
        // disabled, and a disabled AudioSource does not play.
        this.backgroundMusic.Play();
    }

    /// <summary>
    /// 挖掘提前停止后停止
    /// </summary>
    public void StopDigAudio()
    {
        if (GlobalData.soundSwitch)
        {
            this.digAudioSource.Stop();
        }
    }

    public void StopDungeonMusic()
    {
        if (GlobalData.musicSwitch)
        {
            this.backgroundMusic.Stop();
        }
    }

    public void StopEatAudio()
    {
        if (GlobalData.soundSwitch)
        {
            this.digAudioSource.Stop();
        }
    }

    public void StopSwimSound()
    {
        if (GlobalData.soundSwitch)
        {
            this.swimAudioSource.Stop();
        }
    }
}
