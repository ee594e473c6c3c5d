/*
 * Drives one seated avatar's animations, sounds and chip and card visuals from server events.
 * Awake subscribes handleServerResponse to the shared server event and finds this seat and table.
 * Start builds the avatar from the RefreshTableInfo snapshot and adds the AudioSource, so any
 * handler that plays sound relies on Start having run. Each handler reads
 * RefreshTableInfo.Instance and reacts only when the affected player's seatIndex matches this
 * seat, mostly by firing Animator triggers. The public chip, card and chair methods move pooled
 * stacks and cards between the seat's stack slots, the avatar's wrists and the table. The throw,
 * move and fold methods end in updatePlayer, which redraws the seat's pot.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.server;

namespace com.zalrenix.dalretro.poker
{
public class PokerPlayer: MonoBehaviour {
    public const int LEFT_HAND = 0;
    public const int RIGHT_HAND = 1;

    /// <summary>
    /// Overwritten in Awake by the nearest SeatZone among the parents, so any Inspector value is
    /// discarded.
    /// </summary>
    public SeatZone seatZone;
    /// <summary>
    /// When true, setUserTransparentShader leaves this avatar opaque even on the local user's seat.
    /// </summary>
    public bool isCloneForTV;

    /// <summary>
    /// Passed with the avatar type index to PlayPokerPlayerSound to pick the action voice.
    /// </summary>
    public int soundType;

    public AvatarInfo avatarInfo;
    AvatarBodyParts bodyParts;
    AudioSource audioSource;
    TableZone tableZone;
    /// <summary>
    /// Indexes the shared avatar type table by avatarInfo.typeIndex, so it is usable only after
    /// Start assigns avatarInfo.
    /// </summary>
    public AvatarType avatarType{
      get{ return AvatarData.Instance.avatarTypes[ avatarInfo.typeIndex ];}
    }

    void Awake()
    {
        // Paired with RemoveListener in OnDestroy so a destroyed seat stops receiving server
        // events.
        GCHandler.gCServerEvent.AddListener( handleServerResponse );

        seatZone = GetComponentInParent<SeatZone>();
        // The table zone comes from the PokerManager on the hierarchy root; pullCoinsToTipDealer
        // uses its pot manager.
        tableZone = transform.root.GetComponent<PokerManager>().tableZone;
    }

    void Start()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        // playerChart maps this on-screen seat position to the server's player index, which keys
        // playersInfo.
        int realPlayerIndex = refreshTable.playerChart[ seatZone.seatId ];
        PlayerInfo playerInfo = refreshTable.playersInfo[ realPlayerIndex ];

        MyAvatarBuilder.Build( transform, playerInfo, AvatarAnim.PLAYER);
        bodyParts = MyAvatarBuilder.GetBodyParts( transform, playerInfo);
        avatarInfo = playerInfo.avatarInfo;

        MyAvatarBuilder.SetOnChairOffset( transform, avatarInfo);

        // Must follow Build, because it walks the renderers that Build created.
        setUserTransparentShader();

        // audioSource stays null until here, so every PlaySound call depends on Start having run.
        AddAudioSource();
    }

    void OnDestroy()
    {
        GCHandler.gCServerEvent.RemoveListener( handleServerResponse );
    }

    void InstantiatePlayerClone()
    {
        if( UserInfo.Instance.playerInfo.seatIndex == seatZone.seatId )
        {
        }
    }

    void handleServerResponse( string responseType )
    {
        // Unknown response types are ignored. Both kick messages and the private-room leave share
        // the user-left path, which destroys this avatar if its player is listed as gone.
        switch( responseType )
        {
            case "player_action":
                handlePlayerAction();
                break;
            case "player_turn":
                handlePlayerTurn();
                break;
            case "dealer_action":
                handleDealerAction();
                break;
            case "game_over":
                handleGameOver();
                break;
            case "user_left":
                handleUserLeft();
                break;
            case "kick_user_msg_sit_n_go":
            case "kick_user":
                handleKickUser();
                break;
            case "tip_dealer":
                handleTipDealer();
                break;
            case "leave_room_for_pvt":
                handleKickUser();
                break;
        }
    }

    void handleTipDealer()
    {
        // A value of -1 means no tip is pending. Every seat receives the event, but only the
        // tipping seat reaches the reset below, which stops a repeated event from tipping again.
        if( RefreshTableInfo.Instance.playerIndexWhoTippedDealer != -1 )
        {
            if( RefreshTableInfo.Instance.playersInfo[ RefreshTableInfo.Instance.playerIndexWhoTippedDealer ].seatIndex != seatZone.seatId )
                return ;

            pullCoinsToTipDealer();
            RefreshTableInfo.Instance.playerIndexWhoTippedDealer = -1;
        }
    }

    void handlePlayerAction()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        PlayerInfo playerInfo = refreshTable.playersInfo[ refreshTable.targetPlayerIndex ];

        if( playerInfo.seatIndex != seatZone.seatId ) return ;

        // Takes effect only on the local user's seat, raising its hidden avatar to 0.2 alpha and
        // stopping the turn timer sounds.
        setUserAlpha( .2f );
        triggerPlayerAction( playerInfo );
    }

    void handlePlayerTurn()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        PlayerInfo playerInfo = refreshTable.playersInfo[ refreshTable.targetPlayerIndex ];
        if( seatZone.seatId != playerInfo.seatIndex ) return ;


        // Turn cues are given only when it is the local user's own turn.
        if( playerInfo.seatIndex ==  UserInfo.Instance.playerInfo.seatIndex ) {
            //This part will populate function of the current user
            if( C.isViberate ) Handheld.Vibrate();
            PokerInGameSound.PlaySound( audioSource, "player_turn");
            // Schedules the warning sound five seconds before the turn expires; with timeLeft 20
            // it plays after 15 seconds.
            Invoke( "PlayTickTockSound", playerInfo.timeLeft - 5f);
        }

    }

    void PlayTickTockSound()
    {

        PokerInGameSound.PlaySound( audioSource, "time_left");

    }
    void StopTickTockSound()
    {
        // Cancels the pending warning, so an action taken before the last five seconds never
        // triggers it.
        if( IsInvoking("PlayTickTockSound")) {
                CancelInvoke("PlayTickTockSound");
        }
        audioSource.Stop();
    }

    void handleDealerAction()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        switch( refreshTable.dealerAction )
        {
            case "show_cards":
                triggerShowCards();
                break;
        }
    }

    void handleGameOver()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        // Uses this seat's own entry in playerChart rather than targetPlayerIndex. ContainsKey
        // skips seats with no player.
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];
        if( refreshTable.playersInfo.ContainsKey( playerIndex ))
        {
            PlayerInfo playerInfo = refreshTable.playersInfo[ playerIndex ];

            // Only avatar type 0 plays the winning animation.
            if( playerInfo.gameResult.result == "win" &&  playerInfo.avatarInfo.typeIndex == 0) {
                setTrigger( "winning" );
            }
        }

        // Runs on every seat, whatever that seat's result.
        PokerInGameSound.PlaySound( audioSource, "win");

    }

    void handleKickUser()
    {
        handleUserLeft();
    }

    void handleUserLeft()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];

        foreach( PlayerInfo playerInfo in refreshTable.playerLeftList )
        {
            if( playerInfo.playerIndex == playerIndex )
                Destroy( gameObject );
        }

    }


    void triggerPlayerAction( PlayerInfo pInfo )
    {
        PokerData pokerData = PokerData.Instance;

        StackManager sManager = seatZone.stackManager;

        int maxCount = pokerData.coin.maxPullCoins;
        int mediumCount = pokerData.coin.mediumBetCoins;
        int largeBet = pokerData.coin.largeBetCoins;

        // Money divided by the small blind, rounded up and capped; with actionMoney 25 and sB 10
        // this gives 3.
        int coinCount = sManager.getPlayingChipCount( pInfo.actionMoney);

        PokerInGameSound.PlayPokerPlayerSound( audioSource, pInfo.action, pInfo.avatarInfo.typeIndex, soundType );

        // Fold is checked first, so a fold with chips attached still plays the fold animation.
        if( pInfo.action == "fold") {
            setTrigger( "fold" );
            return ;

        }
        if( coinCount == 0) {
            setTrigger( "check" );
            return ;

        }


        // The thresholds run in order: at most maxPullCoins gives bluechips, then at most
        // mediumBetCoins gives single, then at most largeBetCoins gives medium. With 5, 10 and 20,
        // a count of 12 gives bet_medium.
        if( coinCount <= maxCount) {
            setTrigger( "bet_bluechips");
            return ;

        }
        if( coinCount > maxCount && coinCount <= mediumCount) {
            setTrigger( "bet_single");
            return ;

        }
        if( coinCount > mediumCount && coinCount <= largeBet ) {
            setTrigger( "bet_medium");
            return ;
        }
        // Above largeBet the animation splits on the remaining stack: some money left gives
        // bet_large and none gives allin. A count at or below largeBet never reaches allin.
        if( coinCount > largeBet && pInfo.playingMoney != 0) {
            setTrigger( "bet_large");
            return ;

        }
        if( pInfo.playingMoney == 0) {
            setTrigger( "allin");
            return;

        }

    }


    void triggerShowCards()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;

        PlayerInfo playerInfo = refreshTable.playersInfo[ refreshTable.targetPlayerIndex ];

        // Skips other seats and the local user's own hand. The comparison is by reference against
        // UserInfo's player.
        if( playerInfo.seatIndex != seatZone.seatId || playerInfo == UserInfo.Instance.playerInfo ) return ;

        string[] playerCards = playerInfo.cards.ToArray();

        int cardCount = seatZone.card.childCount;
        for( int i = 0; i < cardCount; i++)
        {
            // Reparenting removes the child, so index 0 is always the next card. cardCount is
            // cached beforehand, and playerCards needs at least as many entries as there are
            // cards.
            Transform cardTR = seatZone.card.GetChild( 0 );
            loadTextureOnCard( cardTR.gameObject, playerCards[i]);
            cardTR.SetParent( seatZone.showCardBag, true);
        }

        Animation anim = seatZone.showCardBag.GetComponentInParent<Animation>();
        // Plays the reveal clip on the show-card bag at 1.5 times normal speed.
        anim[ "show_cards"].speed = 1.5f;
        anim.Play();


        setTrigger( "show_cards" );
    }

    void setTrigger( string triggerName )
    {
        if( string.IsNullOrEmpty( triggerName ))
        {
            CDebug.Warn( "Set Trigger Name is empty");
            return ;
        }

        Animator anim = GetComponent<Animator>();
        // Clearing the trigger first drops any unconsumed trigger of the same name, so repeated
        // events do not stack up.
        anim.ResetTrigger( triggerName );
        anim.SetTrigger( triggerName );
    }

    void loadTextureOnCard( GameObject cardObj, string value)
    {
        MeshRenderer renderer = cardObj.GetComponent<MeshRenderer>();
        // Cards load from Resources under deck_cards by their value in lower case.
        string cardPath = "deck_cards/" + value.ToLower();
        Texture texture = Resources.Load<Texture>( cardPath );

        // If the renderer or the texture is missing, the card keeps its current face and a warning
        // is logged.
        if( renderer == null || texture == null)
        {
            CDebug.Warn( "Load Texture On Cards Fails " + value);
            return;
        }

        renderer.material.mainTexture = texture;
    }

    void setUserTransparentShader()
    {
        if( UserInfo.Instance.playerInfo.seatIndex == seatZone.seatId && !isCloneForTV)
        {
            setTransparentShader();
        }
    }

    void setTransparentShader()
    {
        Renderer[] mRenderers = transform.GetComponentsInChildren<Renderer>();

        foreach( Renderer mRenderer in mRenderers )
        {
            foreach( Material mMaterial in mRenderer.materials )
            {
                // Accessing materials gives per-renderer material instances, so only this avatar
                // changes.
                mMaterial.shader = PokerData.Instance.playerShader;
                Color color = mMaterial.color;
                // Alpha 0 hides the local user's avatar. setUserAlpha later raises it to 0.2 on an
                // action and returns it to 0 in updatePlayer.
                mMaterial.color = new Color( color.r, color.g, color.b, 0);
            }
        }
    }


    void setUserAlpha( float value )
    {
        if( UserInfo.Instance.playerInfo.seatIndex == seatZone.seatId)
        {
            //This part will populate function of the current user
            StopTickTockSound();
            setAlpha( value );
        }
    }

    void setAlpha( float mAlpha )
    {
        Renderer[] mRenderers = transform.GetComponentsInChildren<Renderer>();

        foreach( Renderer mRenderer in mRenderers )
        {
            foreach( Material mMaterial in mRenderer.materials )
            {
                Color color = mMaterial.color;
                mMaterial.color = new Color( color.r, color.g, color.b, mAlpha);
            }
        }

    }

    /// <summary>
    /// Builds a bag of maxPullCoins pooled stacks over slot 0, with kinematic bodies so they ride
    /// along, and hands it to the table pot coroutine. It must run before handleTipDealer resets
    /// the tipper index.
    /// </summary>
    public void pullCoinsToTipDealer()
    {
        PokerData pokerData = PokerData.Instance;
        int maxStackCoins = pokerData.coin.maxPullCoins;

        PlayerInfo playerInfo = RefreshTableInfo.Instance.playersInfo[
            RefreshTableInfo.Instance.playerIndexWhoTippedDealer];

        Transform        bag = BagPool.Instance.popBag();
        bag.SetParentReset(seatZone.stackManager.stacks[0]);

        float yOffset = pokerData.coin.size.y;

        for( int i = 0; i < maxStackCoins; i ++)
        {
            //create temp stack and put it into the bag
            Transform          tempStack = StackPool.Instance.popStack( 0);
            tempStack.SetParentReset( bag );

            tempStack.gameObject.AddComponent<BoxCollider>();
            Rigidbody tempRB = tempStack.gameObject.AddComponent<Rigidbody>();
            tempRB.isKinematic = true;
            // Each stack rises one coin height above the previous one; for example, i = 2 sits two
            // heights up.
            tempStack.position += i*Vector3.up * yOffset;
        }

        StartCoroutine( tableZone.tablePotManager.MoveTipTowardsDealer( bag ));

    }

    public void AddAudioSource()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    public void pullCoins( int stackPositionIndex )
    {
        PokerData pokerData = PokerData.Instance;
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];

        PlayerInfo playerInfo = refreshTable.playersInfo[  playerIndex ];
        Stake tableStake = refreshTable.tableStake;

        // The count comes from Math.Ceiling of actionMoney over the small blind, with no cap,
        // unlike getPlayingChipCount.
        int pullCoinsCount = (int)System.Math.Ceiling( playerInfo.actionMoney / tableStake.sB );
        // Removes the pulled amount from the seat's displayed stack before the bag is built.
        seatZone.stackManager.updateStack
            ( stackPositionIndex, pullCoinsCount, playerInfo );

        Transform       bag = BagPool.Instance.popBag();
        bag.SetParentReset( seatZone.stackManager.stacks[ stackPositionIndex ]);

        float yOffset = pokerData.coin.size.y;

        for( int i = 0; i < pullCoinsCount; i ++)
        {
            //create temp stack and put it into the bag
            Transform          tempStack = StackPool.Instance.popStack( 0);
            tempStack.SetParentReset( bag );

            tempStack.gameObject.AddComponent<BoxCollider>();
            Rigidbody tempRB = tempStack.gameObject.AddComponent<Rigidbody>();
            tempRB.isKinematic = true;
            // Stacks hang downward here, below the wrist the bag is attached to.
            tempStack.position += i*Vector3.down * yOffset;
        }

        // worldPositionStays is false, so the bag takes its local pose relative to the wrist.
        // throwCoins later finds it by a child name containing "bag".
        bag.SetParent( bodyParts.playingWrist, false );
        avatarType.setStackInHand( bag);
    }

    public void throwCoins( int stackPositionIndex )
    {
        PokerData pokerData = PokerData.Instance;
        
        Transform        bag = null;
        // Takes the first wrist child whose name contains "bag" and moves it to the stack zone,
        // keeping its world pose.
        foreach( Transform t in bodyParts.playingWrist )
        {
            if( t.name.Contains("bag"))
            {
                bag = t;
                bag.SetParent( seatZone.stackZone, true);
                bag.ResetOnlyParent();
                break;
            }
        }

        // If no bag is found, only the player refresh and the sound still happen.
        if( bag != null)
        foreach( Transform _stack in bag)
        {

            _stack.LookAt( seatZone.stackZone );
            Rigidbody stackRB = _stack.GetComponent<Rigidbody>();
            // Releases each stack to physics. The force is relative to the stack's facing, which
            // LookAt has just aimed at the stack zone.
            stackRB.isKinematic = false;
            stackRB.AddRelativeForce( pokerData.coin.throwForce );
        }

        updatePlayer();

        PokerInGameSound.PlaySound( audioSource, "throw_coins");
    }

    public void moveSingleBet( int stackTableIndex )
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];
        PlayerInfo playerInfo = refreshTable.playersInfo[ playerIndex ];

        Transform         bag = BagPool.Instance.popBag();
        // The bag starts at the slot's position, then becomes a child of stackZone while keeping
        // that world pose, so it can slide forward.
        bag.SetParentReset( seatZone.stackManager.stacks[ stackTableIndex ]);
        bag.SetParent( seatZone.stackZone, true);

        seatZone.stackManager.updateStackIntoChips
            (bag, stackTableIndex, playerInfo.currentMoney );

        // The bag slides to stackZone at one unit per second, and updatePlayer runs on arrival.
        StartCoroutine( moveBagForwarad( bag, delegate{updatePlayer();} ));

        PokerInGameSound.PlaySound( audioSource, "all_in");
    }

    public void moveMediumBet( int stackCount )
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];
        PlayerInfo playerInfo = refreshTable.playersInfo[ playerIndex ];

        Transform         bag = BagPool.Instance.popBag();
        bag.SetParentReset( seatZone.stackManager.stacks[ 0 ]);
        bag.SetParent( seatZone.stackZone, true );

        // Merges chips from slots 0 to stackCount - 1 into one bag.
        for (int i = 0; i < stackCount ; i++)
        {
            seatZone.stackManager.updateStackIntoChips
                ( bag, i, playerInfo.currentMoney );
        }
        StartCoroutine( moveBagForwarad( bag, delegate{updatePlayer();} ));

        PokerInGameSound.PlaySound( audioSource, "all_in");
    }

    public void moveLargeBet()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];
        PlayerInfo playerInfo = refreshTable.playersInfo[ playerIndex ];

        Transform         bag = BagPool.Instance.popBag();
        bag.SetParentReset( seatZone.stackManager.stacks[ 0 ]);
        bag.SetParent( seatZone.stackZone, true );

        // Starts at slot 2, so slots 0 and 1 keep their chips.
        for (int i = 2; i < seatZone.stackManager.stacks.Length ; i++)
        {
            seatZone.stackManager.updateStackIntoChips
                ( bag, i, playerInfo.currentMoney );
        }
        StartCoroutine( moveBagForwarad( bag, delegate{updatePlayer();} ));

        PokerInGameSound.PlaySound( audioSource, "all_in");
    }

    public void moveAllIn()
    {
        Transform         bag = BagPool.Instance.popBag();
        // Needs at least six slots. movePotInBag then takes every chip from every slot.
        bag.SetParentReset( seatZone.stackManager.stacks[ 5 ]);
        bag.SetParent( seatZone.stackZone, true );
        seatZone.stackManager.movePotInBag( bag, true );

        StartCoroutine( moveBagForwarad( bag, delegate{updatePlayer();} ));

        PokerInGameSound.PlaySound( audioSource, "all_in");
    }

    public void foldCards()
    {
        // The local user sees bent cards; they are swapped for the flat ones so the same cards can
        // be animated away.
        if( seatZone.seatId == UserInfo.Instance.playerInfo.seatIndex)
        {
            foreach( Transform t in seatZone.bendCards )
            {
                t.gameObject.SetActive( false );
            }

            foreach( Transform t in seatZone.card)
            {
                t.gameObject.SetActive( true );
            }
        }

        PokerInGameSound.PlaySound( audioSource, "fold");

        foreach( Transform t in seatZone.card)
        {
            // Each card runs its own coroutine, so updatePlayer runs once per card.
            StartCoroutine( moveCardsForward( t, delegate{updatePlayer();} ));
        }
    }

    IEnumerator moveBagForwarad( Transform bag, UnityAction onCompleted)
    {
        Vector3 target = seatZone.stackZone.position;
        // Exact equality ends the loop because MoveTowards lands on the target once the remaining
        // distance is within one step.
        while( bag.position != target )
        {
            bag.position = Vector3.MoveTowards( bag.position, target, Time.deltaTime );
            yield return null;
        }

        if( onCompleted != null ) onCompleted();
    }

    IEnumerator moveCardsForward( Transform card, UnityAction onCompleted)
    {
        Material cardMat = card.GetComponent<Renderer>().material;
        Color colorStart = cardMat.color;
        Color colorEnd = new Color( colorStart.r, colorStart.g, colorStart.b, 0);
        Vector3 target = card.localPosition + Vector3.back * 1f;
        // The loop ends when either the one-unit backward move finishes, after about a second, or
        // the alpha reaches zero.
        while( card.localPosition != target && cardMat.color.a != 0 )
        {
            cardMat.color = Color.Lerp( cardMat.color, colorEnd, 5*Time.deltaTime );
            card.localPosition = Vector3.MoveTowards( card.localPosition, target, Time.deltaTime );
            yield return null;
        }

        // The card is hidden and its original colour restored, so it can be dealt again at full
        // opacity.
        card.gameObject.SetActive( false );
        cardMat.color = colorStart;

        if( onCompleted != null ) onCompleted();
    }

    void Check()
    {
        updatePlayer();
    }

    void PlayCheckSound()
    {
        PokerInGameSound.PlaySound( audioSource, "check");

    }
    void updatePlayer()
    {
        // Re-hides the local user's avatar and stops the turn timer, then redraws the seat's chips
        // from playingMoney.
        setUserAlpha( 0 );
        updatePotMoney();
    }

    void updatePotMoney()
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        int playerIndex = refreshTable.playerChart[ seatZone.seatId ];
        PlayerInfo playerInfo = refreshTable.playersInfo[ playerIndex ];

        seatZone.stackManager.updatePot( playerInfo.playingMoney );

    }

    public void pullChair( int hand )
    {
        // Any value other than LEFT_HAND or RIGHT_HAND leaves the chair where it is.
        if( hand == LEFT_HAND)
            seatZone.chair.parent = bodyParts.leftWrist;

        if( hand == RIGHT_HAND)
            seatZone.chair.parent = bodyParts.rightWrist;
    }

    public void pushChair()
    {
        // The chair follows the avatar until leaveChair gives it back to the seat.
        seatZone.chair.parent = transform;
    }

    public void leaveChair()
    {
        seatZone.chair.parent = seatZone.transform;
    }
}
}
