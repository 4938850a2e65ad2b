/*
 * Spawns gift pickups ahead of the running character and rewards the player when the character
 * passes them. Start scales the drop chances and schedules Drop every 0.1 seconds. Each Drop first
 * collects passed gifts, then checks whether the character's distance has reached the next spawn
 * point. When it has, one random roll picks a golden or a regular gift, or none. A coroutine then
 * takes each gift from the pool, one per frame, and adds it to the shared _gifts list that
 * CollectGifts scans.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GiftDropManager : MonoBehaviour 
{
	/// <summary>
	/// Seconds between repeated Drop calls, used both as the first delay and as the repeat rate.
	/// </summary>
	const float _checkInterval = 0.1f;
	/// <summary>
	/// Drop stops spawning and collecting once GiftManager reports this many available gifts.
	/// </summary>
	const int _maxPacks = 50;

    public GameObject prefabGiftRegular;
    public GameObject prefabGiftGolden;

    float _lastSubmitDistance;
	float _interval;

	Vector3 _dropOffset;
	Vector3 _dropOffsetRandom = new Vector3(2, 1, 0);
    Vector3 _defaultSize = new Vector3(1, 1, 0);

	bool _haveItAll;
    // now dynamic
	float _dropChanceOutOf1 = 0.25f;
    float _goldChanceOutOf1 = 0.02f;

    List<Transform> _gifts = new List<Transform>();

	public void Start () 
	{
		_dropOffset = new Vector3 (15, 10, 0);

		_dropChanceOutOf1 *= SettingsDaddy.DROP_RATE_SCALE;
        _goldChanceOutOf1 *= SettingsDaddy.GOLDEN_DROP_RATE_SCALE;

		if( ManagerInstance<GiftManager>.script.GetStatus() == GiftManager.YOU_HAVE_IT_ALL )
		{
			_haveItAll = true;
		}

		InvokeRepeating ("Drop", _checkInterval, _checkInterval);
	}

	/// <summary>
	/// Returns every pooled gift of both prefabs, but only while a PoolManager instance still
	/// exists.
	/// </summary>
	public void OnDestroy()
	{
		if( ManagerInstance<PoolManager>.HasInstance() )
		{
			ManagerInstance<PoolManager>.script.PutAllBackOfType( prefabGiftRegular, -1 );
			ManagerInstance<PoolManager>.script.PutAllBackOfType( prefabGiftGolden, -1 );
		}
	}

	float GetNextInterval()
	{
		return Random.Range( 8f, 20f );
	}

	void Drop()
	{
		// Nothing is collected or spawned here, so gifts already in _gifts wait until the count
		// falls below 50.
		if( _haveItAll || ManagerInstance<GiftManager>.script.GetNumberOfAvailableGifts() >= _maxPacks )
		{
			return;
		}

		CollectGifts();

		if( Character.script )
		{
			SpawnGifts (Character.script.GetCurrDistance ());
		}
	}

	void CollectGifts()
	{
		int len = _gifts.Count;
		int i = 0;

		if( len == 0 || !Character.script )
		{
			return;
		}

		float checkX = Character.script.GetCharacterFurthestX();
		Transform targ = null;

		// On a removal, len and i both step back, so the item that shifts into slot i is still
		// checked.
		for( ; i < len; i++ )
		{
			targ = _gifts[ i ];
			// A gift counts as passed when the character's furthest x is beyond the x of its child
			// named "Check".
			if( checkX > targ.Find( "Check" ).position.x )
			{
				_gifts.RemoveAt( i );
				len--;
				i--;
				CollectGift( targ.gameObject );
			}
		}
	}

	void SpawnGifts( float distance )
	{
		// _interval and _lastSubmitDistance both start at 0, so the first positive distance spawns
		// at once. The threshold then advances by the old interval before a new one of 8 to 20 is
		// drawn. For example, with last 0 and interval 12, the next spawn comes once distance
		// passes 12, and last becomes 12.
		if( distance > _lastSubmitDistance + _interval )
		{
			_lastSubmitDistance += _interval;
			_interval = GetNextInterval();
			// it's all getting dynamic now :)
			SpawnGiftPack();
		}
	}

    void SpawnGiftPack()
    {
        int rolls = 1;
        int regGifts = 0;
        int goldenGifts = 0;
        if( rolls <= 0 )
        {
            rolls = 1;
        }
        // With rolls at 1 each pack rolls once: 0.25 drop chance, then 0.02 golden, before the
        // scale factors.
        for( ; rolls > 0; rolls-- )
        {
            if( Random.value < _dropChanceOutOf1 )
            {
                if( Random.value < _goldChanceOutOf1 )
                {
                    goldenGifts++;
                }
                else
                {
                    regGifts++;
                }
            }
        }
        // The coroutine is started by name, so its single int argument is the gift count.
        if( regGifts != 0 )
        {
            ManagerInstance<AnalyticsManager>.script.TrackEvent( "gifts:drop", regGifts );

            StartCoroutine( "AddGiftsRegularCoroutine", regGifts );
        }
        if( goldenGifts != 0 )
        {
            ManagerInstance<AnalyticsManager>.script.TrackEvent( "gifts:drop-golden", goldenGifts );
            StartCoroutine( "AddGiftsGoldenCoroutine", goldenGifts );
        }
    }

	void CollectGift( GameObject gift )
	{
		// The position is read before the gift goes back to the pool, and the dust effect uses it.
		Vector3 pos = gift.transform.position;
		SoundPlayer sndPlayer = ManagerInstance<SoundLibManager>.script.Play ("explosion", 
		                                                                     -1, 
		                                                                     true, 
		                                                                     1);
		sndPlayer.volume = 0.9f;

		gift.GetComponent< PoolItem >().PutBackInPool();

        if( gift.gameObject.GetComponent< GiftDrop >().type == GiftDrop.GiftType.GOLDEN )
        {
            ManagerInstance<GiftManager>.script.GiveGiftsGolden( 1, "");
        }
        else
        {
            ManagerInstance<GiftManager>.script.GiveGiftsRegular(1);
        }

        DustManager.script.AddDust( pos, 
            Dust.SCALE_DROP, 
            ManagerInstance<StaticsManager>.script.layerIdDefault,
            3,
            0.2f,
            199
        );
	}
    IEnumerator AddGiftsRegularCoroutine( int amount )
    {
        GameObject gift = null;
        // The character position is read once, so every gift in a batch uses the same base even as
        // the character moves.
        Vector3 pos = Character.script.body.transform.position;
        while( amount > 0 )
        {
            amount--;
            gift = ManagerInstance<PoolManager>.script.Get( prefabGiftRegular, false ).gameObject;
            // One random factor scales the whole (2,1,0) vector, so a gift lands on a line around
            // (15,10,0). For example, a factor of 0.5 gives an offset of (16,10.5,0).
            gift.transform.position = pos + _dropOffset + _dropOffsetRandom * Random.Range( -1f, 1f );
            gift.transform.localScale = _defaultSize * Random.Range( 0.9f, 1 );
            _gifts.Add( gift.transform );
            yield return null;
        }
    }
    IEnumerator AddGiftsGoldenCoroutine( int amount )
    {
        GameObject gift = null;
        Vector3 pos = Character.script.body.transform.position;
        while( amount > 0 )
        {
            amount--;
            gift = ManagerInstance<PoolManager>.script.Get( prefabGiftGolden, false ).gameObject;
            // Same placement and scaling as the regular gifts, with the golden prefab.
            gift.transform.position = pos + _dropOffset + _dropOffsetRandom * Random.Range( -1f, 1f );
            gift.transform.localScale = _defaultSize * Random.Range( 0.9f, 1 );
            _gifts.Add( gift.transform );
            yield return null;
        }
    }
}
