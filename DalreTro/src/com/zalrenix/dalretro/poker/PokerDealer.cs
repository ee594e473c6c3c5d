/*
 * Drives the poker dealer avatar: it builds the dealer, attaches a card deck to its wrist, and
 * reacts to server events by dealing, collecting and texturing cards, moving the blind buttons and
 * updating the pot. Server events come in through handleServerResponse, which reads the shared
 * RefreshTableInfo, UserInfo and PokerData singletons to decide what to do. Dealing is two-staged:
 * distributeHoleCards and distributeCommunityCards only fire Animator triggers, and the public
 * placeHoleCard and placeCommunityCard methods pop cards and animate them with moveCard. Every
 * card leaves and returns through the single deckObj, via DeckPool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;

namespace com.zalrenix.dalretro.poker
{
    public class PokerDealer : MonoBehaviour, ICasino, IPoker, IDealer
    {
        public const int PLAYER_CARD_COUNT = 2;
        public const int COMMUNITY_CARD_COUNT = 5;

        /* ------------- refs -------------- */
        AvatarInfo avatarInfo;
        AvatarBodyParts avatarBody;

        /// <summary>
        /// Deck transform created in Start on the dealer's left wrist; every popCard and pushCard
        /// call in this class goes through it, so dealing before Start has run has no deck to draw
        /// from.
        /// </summary>
        Transform deckObj;

        TableZone tableZone;
        PokerManager pManager;

        AudioSource audioSource;
        /* ------------- /refs -------------- */
        void Awake()
        {
            // Subscribed in Awake and removed in OnDestroy, so a destroyed dealer stops receiving
            // server events.
            GCHandler.gCServerEvent.AddListener(handleServerResponse);
            pManager = transform.root.GetComponent<PokerManager>();
            // tableZone is cached here, in Awake, rather than in Start, because Start may already
            // call handleRefreshTable, which needs it.
            tableZone = pManager.tableZone;
        }

        // Use this for initialization
        void Start()
        {
            var avatarData = AvatarData.Instance;

            // The game type picks the dealer look: the four sit-and-go variants use sngDealerInfo,
            // and cash games and any unlisted type use pokerDealerInfo. In every case the look is
            // indexed by the same dealerIndex.
            switch (UserInfo.Instance.gameType)
            {
                case "cash_games":
                    avatarInfo = new AvatarInfo(avatarData.pokerDealerInfo, RefreshTableInfo.Instance.dealerIndex);
                    break;
                case "sit_and_go_game":
                case "sng_billionaire":
                case "sng_millionaire":
                case "sng_black_tie":
                    avatarInfo = new AvatarInfo(avatarData.sngDealerInfo, RefreshTableInfo.Instance.dealerIndex);
                    break;
                default:
                    avatarInfo = new AvatarInfo(avatarData.pokerDealerInfo, RefreshTableInfo.Instance.dealerIndex);
                    break;
            }

            MyAvatarBuilder.Build(transform, avatarInfo, AvatarAnim.DEALER);
            // Body parts are read only after Build, because the deck on the next lines is parented
            // to avatarBody.leftWrist.
            avatarBody = MyAvatarBuilder.GetBodyParts(transform, RefreshTableInfo.Instance.dealerIndex);

            var pokerData = PokerData.Instance;

            deckObj = DeckPool.NewDeck(avatarBody.leftWrist, pokerData.card.smithDeckOffset[RefreshTableInfo.Instance.dealerIndex]);

            // More than one entry in playersInfo is taken to mean a hand was already running, so
            // the table is redrawn from the stored state instead of waiting for a refresh_table
            // event.
            bool isReconnect = RefreshTableInfo.Instance.playersInfo.Count > 1;

            if (isReconnect)
            {
                handleRefreshTable();
            }

            AddAudioSource();
        }

        void OnDestroy()
        {
            GCHandler.gCServerEvent.RemoveListener(handleServerResponse);
        }

        void AddAudioSource()
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        void handleServerResponse(string responseType)
        {
            // Response types not listed here are ignored.
            switch (responseType)
            {
                case "refresh_table":
                    handleRefreshTable();
                    break;

                case "start_game":
                    handleStartGame();
                    break;

                case "dealer_action":
                    handleDealerAction();
                    break;

                case "player_turn":
                    handlePlayerTurn();
                    break;

                case "game_over":
                    handleGameOver();
                    break;
                case "rejoin_table":
                    HandleRejoinTable();
                    break;

                case "user_joined":
                    PlaySound("user_joined");
                    break;
                case "double_or_nothing_play_again":
                case "clear_community_cards":
                    // Play-again and clear-community-cards both only return every table card to
                    // the deck; the pot and buttons are left as they are.
                    collectTableCards();
                    break;

                case "leave_room_for_pvt":
                    HandleLeaveRoomDoneForPVT();
                    break;
            }
        }

        void HandleLeaveRoomDoneForPVT()
        {
            Object.Destroy(gameObject);
        }

        void handleRefreshTable()
        {
            // Cards are rebuilt first, then the blind buttons move, then the pot and HUD show the
            // stored pot amount.
            updateTableCards();
            placeTableButton();
            updatePotAmount(RefreshTableInfo.Instance.potAmount);
        }

        void handleStartGame()
        {
            // Every room name except double_or_nothing_game resets the table the same way: the
            // listed names and the default branch run identical steps.
            switch (RefreshTableInfo.Instance.roomName)
            {
                case "cash_games":
                case "sit_and_go_game":
                case "sng_billionaire":
                case "sng_millionaire":
                case "sng_black_tie":
                case "pvt_table_holdem":
                case "pvt_table_sng":
                    collectTableCards();
                    updatePotAmount(0);
                    placeTableButton();
                    DalreTro.UI.UIManager.Instance.updateUI(ScreenInfo.GetNewHandStartedInfo);
                    break;

                case "double_or_nothing_game":
                    // A new double-or-nothing hand leaves cards, pot and buttons untouched here;
                    // the table is cleared through the double_or_nothing_play_again event instead.
                    break;

                default:
                    collectTableCards();
                    updatePotAmount(0);
                    placeTableButton();
                    DalreTro.UI.UIManager.Instance.updateUI(ScreenInfo.GetNewHandStartedInfo);
                    break;
            }
        }

        void handleDealerAction()
        {
            var refreshTableInfo = RefreshTableInfo.Instance;

            switch (refreshTableInfo.dealerAction)
            {
                case "hole_cards":
                    distributeHoleCards();
                    break;

                case "show_community_cards":
                    distributeCommunityCards();
                    break;
            }
        }

        void handlePlayerTurn()
        {
            var refreshTableInfo = RefreshTableInfo.Instance;
            // Moves the action money into the pot and then shows the same potAmount on the HUD.
            tableZone.tablePotManager.collectActionMoney(refreshTableInfo.potAmount);

            UpdateHudDisplay(refreshTableInfo.potAmount);
        }

        void handleGameOver()
        {
            var refreshTableInfo = RefreshTableInfo.Instance;
            tableZone.tablePotManager.collectActionMoney(refreshTableInfo.potAmount);

            // Each winner's payout is taken off a running pot before that player is paid, so
            // distributePlayerMoney receives what is left afterwards. For example, with a pot of
            // 100 and payouts of 60 and 40, the first winner is paid with 40 remaining and the
            // second with 0.
            double _currentPot = refreshTableInfo.potAmount;
            foreach (var eachPlayer in refreshTableInfo.playersInfo.Values)
            {
                if (eachPlayer.gameResult.payOut > 0)
                {
                    _currentPot -= eachPlayer.gameResult.payOut;
                    tableZone.tablePotManager.distributePlayerMoney(eachPlayer, _currentPot);
                }
            }
        }

        void HandleRejoinTable()
        {
            // A rejoin resets the table exactly like the start of a new hand.
            handleStartGame();
        }

        //--------------------------------------------
        // Card Spawn , Distributation Part
        //--------------------------------------------

        void updateTableCards()
        {
            updateHoleCards();
            udpateCommunityCard();
            // The deck is shuffled only after both hole and community cards have been popped from
            // it.
            DeckPool.Instance.shuffleDeck(deckObj);
        }

        void collectTableCards()
        {
            // Clears the face-down cards, the shown cards and the bend cards of every seat, and
            // then the community cards, whether or not the seat is occupied.
            foreach (var seatZone in tableZone.seatsZone)
            {
                pushCards(seatZone.card);
                pushCards(seatZone.showCardBag);
                seatZone.hideBendCards();
            }

            pushCards(tableZone.communityCard);
        }

        void updateHoleCards()
        {
            var pokerData = PokerData.Instance;
            var refreshTableInfo = RefreshTableInfo.Instance;

            foreach (var playerInfo in refreshTableInfo.playersInfo.Values)
            {
                // Each seat is cleared before it is refilled, so a repeated refresh does not stack
                // cards. A seatIndex outside seatsZone would throw here.
                var seatZone = tableZone.seatsZone[playerInfo.seatIndex];
                pushCards(seatZone.card);
                seatZone.hideBendCards();
                pushCards(seatZone.showCardBag);

                for (int i = 0; i < playerInfo.cards.Count; i++)
                {
                    var card = DeckPool.Instance.popCard(deckObj);
                    card.SetParentReset(seatZone.card);
                    // Cards are fanned out by holeAction.gap per index: card 0 sits at the seat
                    // anchor and card 1 is offset by one gap.
                    card.position += pokerData.card.holeAction.gap * i;

                    // Only the local user's cards get a face. The flat card is hidden and the
                    // matching bend card is textured instead, while other players keep untextured
                    // cards.
                    if (playerInfo == UserInfo.Instance.playerInfo)  //only show card to user, not with other players
                    {
                        card.gameObject.SetActive(false);

                        string cardValue = playerInfo.cards[i];
                        var bendCard = seatZone.bendCards[i];
                        bendCard.gameObject.SetActive(true);
                        loadTextureOnCard(bendCard.gameObject, cardValue);
                    }
                }
            }
        }

        void udpateCommunityCard()
        {
            // Old community cards go back to the deck before the stored ones, from 0 up to 5, are
            // laid out again with their faces loaded.
            pushCards(tableZone.communityCard);
            var pokerData = PokerData.Instance;
            var refreshTableInfo = RefreshTableInfo.Instance;
            int count = refreshTableInfo.communityCards.Count;
            for (int i = 0; i < count; i++)
            {
                var card = DeckPool.Instance.popCard(deckObj);
                card.SetParentReset(tableZone.communityCard);

                string cardValue = refreshTableInfo.communityCards[i];
                loadTextureOnCard(card.gameObject, cardValue);

                card.position += pokerData.card.communityAction.gap * i;
            }
        }

        void pushCards(Transform parent)
        {
            // The child count is read once and child 0 is taken on each pass, so this relies on
            // each push moving that child out of parent.
            int length = parent.childCount;
            for (int i = 0; i < length; i++)
            {
                DeckPool.Instance.pushCard(deckObj, parent.GetChild(0));
            }
        }

        void distributeHoleCards()
        {
            CDebug.Poker.Log("Distribute Hole Cards");
            var refreshTableInfo = RefreshTableInfo.Instance;
            var playersInfo = refreshTableInfo.playersInfo;

            // The small-blind seat chooses the animation. isDealLeft and isDealRight test whether
            // player indices 1–2 or 3–4 are keys in playersInfo.
            int sBSeatIndex = playersInfo[refreshTableInfo.sbPlayerIndex].seatIndex;
            bool isDealLeft = (playersInfo.ContainsKey(1) || playersInfo.ContainsKey(2));
            bool isDealRight = (playersInfo.ContainsKey(3) || playersInfo.ContainsKey(4));

            if (UserInfo.Instance.playerInfo.isActive)
            {
                TriggerDealerNormalAnimation(sBSeatIndex, isDealRight, isDealLeft);
            }
            else
            {
                TriggerDealerWithoutUserAnimation(sBSeatIndex, isDealRight, isDealLeft);
            }
        }

        /// <summary>
        /// Used when the local user is not active in the hand, so there is no case for seat 0; a
        /// small blind at seat 0 or 3 leaves the trigger null.
        /// </summary>
        void TriggerDealerWithoutUserAnimation(int sBSeatIndex, bool isDealLeft, bool isDealRight)
        {
            string trigger = null;

            switch (sBSeatIndex)
            {
                case 1:
                case 2:
                    // For seats 1 or 2, the trigger is the longer one when both flags are set and
                    // the shorter one otherwise.
                    trigger = isDealLeft && isDealRight ? "d_cd_31" : "d_cd_3";
                    break;

                case 4:
                case 5:
                    trigger = isDealRight && isDealLeft ? "d_cd_13" : "d_cd_1";
                    break;
            }

            setTrigger(trigger);
        }

        void TriggerDealerNormalAnimation(int sBSeatIndex, bool isDealLeft, bool isDealRight)
        {
            string trigger = null;

            switch (sBSeatIndex)
            {
                // With the small blind on seat 0 and neither flag set, the trigger stays null and
                // setTrigger only logs a warning.
                case 0:
                    if (isDealLeft && isDealRight)
                    {
                        trigger = "d_cd_231";
                    }
                    else if (isDealLeft)
                    {
                        trigger = "d_cd_21";
                    }
                    else if (isDealRight)
                    {
                        trigger = "d_cd_23";
                    }
                    break;

                case 1:
                case 2:
                    trigger = isDealLeft ? "d_cd_312" : "d_cd_32";
                    break;

                case 4:
                case 5:
                    trigger = isDealRight ? "d_cd_123" : "d_cd_12";
                    break;
            }

            setTrigger(trigger);
        }

        void distributeCommunityCards()
        {
            string trigger = null;

            var refreshTableInfo = RefreshTableInfo.Instance;
            // The community count after the server update chooses the animation: 3 is the flop, 4
            // the turn and 5 the river. Any other count leaves the trigger null.
            switch (refreshTableInfo.communityCards.Count)
            {
                case 3:
                    trigger = "d_cc_123";
                    break;

                case 4:
                    trigger = "d_cc_4";
                    break;

                case 5:
                    trigger = "d_cc_5";
                    break;
            }

            setTrigger(trigger);
        }

        void setTrigger(string triggerName)
        {
            // A null or empty name logs a warning and skips the Animator, so an unmatched dealing
            // case does nothing visible.
            if (string.IsNullOrEmpty(triggerName))
            {
                CDebug.Warn("Set Trigger Name is empty");
                return;
            }

            var anim = GetComponent<Animator>();
            // Resetting first clears a pending copy of the same trigger, so firing it twice in a
            // row does not queue two transitions.
            anim.ResetTrigger(triggerName);
            anim.SetTrigger(triggerName);
        }

        void updatePotAmount(double potAmount)
        {
            var stackManager = tableZone.tablePotManager.stackManager;
            stackManager.updatePot(potAmount);

            UpdateHudDisplay(potAmount);
        }

        void placeTableButton()
        {
            var refreshTableInfo = RefreshTableInfo.Instance;
            // When one player holds both blinds, the buttons are not moved at all.
            if (refreshTableInfo.sbPlayerIndex == refreshTableInfo.bbPlayerIndex)
            {
                return;
            }

            var sBPlayerInfo = refreshTableInfo.playersInfo[refreshTableInfo.sbPlayerIndex];
            var bBPlayerInfo = refreshTableInfo.playersInfo[refreshTableInfo.bbPlayerIndex];

            var target1 = tableZone.seatsZone[sBPlayerInfo.seatIndex].buttonZone.position;
            var target2 = tableZone.seatsZone[bBPlayerInfo.seatIndex].buttonZone.position;

            float _tableButtonSpeed = PokerData.Instance.tableButtonSpeed;
            // Both buttons are animated at the same time, each in its own coroutine and at the
            // same speed.
            StartCoroutine(C.LerpObj(tableZone.sbButton, target1, _tableButtonSpeed));
            StartCoroutine(C.LerpObj(tableZone.bbButton, target2, _tableButtonSpeed));
        }

        void UpdateHudDisplay(double potAmount)
        {
            DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.PotAmount(potAmount));
        }

        public void placeHoleCard(int seatCard)
        {
            var refreshTableInfo = RefreshTableInfo.Instance;
            var cAction = PokerData.Instance.card.holeAction;

            // The argument packs the seat and the card: the tens digit is the seat and the units
            // digit is the card. For example, 31 deals card 1 to seat 3. playerChart then maps
            // that seat to a player index.
            int seatIndex = seatCard / 10;
            int cardIndex = seatCard % 10;
            int playerIndex = refreshTableInfo.playerChart[seatIndex];
            // A seat with no player, or with an inactive player, gets no card, so the animation
            // can fire for every seat.
            if (!refreshTableInfo.playersInfo.ContainsKey(playerIndex) || !refreshTableInfo.playersInfo[playerIndex].isActive) return;

            var dealTo = tableZone.seatsZone[seatIndex].card;
            var card = DeckPool.Instance.popCard(deckObj);
            // The world position is kept, so the card starts at the deck in the dealer's hand and
            // moveCard flies it to the seat.
            card.SetParent(dealTo, true);

            var deltaPos = cAction.gap * cardIndex;
            var target = dealTo.position;
            target += deltaPos;

            var targetInfo = new WorldInfo(target, dealTo.localScale, dealTo.rotation);

            // The face is shown only once the card has landed. For the local user, the flying card
            // is hidden and replaced by the bend card for the same cardIndex.
            StartCoroutine(moveCard(card, cAction, targetInfo,
            delegate ()
            {
                var userInfo = UserInfo.Instance;
                if (userInfo.playerInfo.playerIndex == playerIndex)
                {
                    card.gameObject.SetActive(false);

                    string cardValue = userInfo.playerInfo.cards[cardIndex];
                    var seatZone = tableZone.seatsZone[seatIndex];
                    var bendCard = seatZone.bendCards[cardIndex];
                    bendCard.gameObject.SetActive(true);
                    loadTextureOnCard(bendCard.gameObject, cardValue);
                }
            }));

            #region Sound Handling
            PlaySound("distribute_hole_cards");
            #endregion
        }

        public void placeCommunityCard(int cardNum)
        {
            var refreshTableInfo = RefreshTableInfo.Instance;
            var cAction = PokerData.Instance.card.communityAction;

            var card = DeckPool.Instance.popCard(deckObj);
            card.SetParent(tableZone.communityCard, true);

            // cardNum indexes communityCards and also sets the offset, so 2 places the third card
            // two gaps from the anchor. The face is loaded before the card moves.
            string cardValue = refreshTableInfo.communityCards[cardNum];
            loadTextureOnCard(card.gameObject, cardValue);

            var rotation = tableZone.communityCard.rotation;
            var scale = tableZone.communityCard.localScale;

            var deltaPos = cAction.gap * cardNum;
            var pos = tableZone.communityCard.position + deltaPos;
            var targetInfo = new WorldInfo(pos, scale, rotation);

            StartCoroutine(moveCard(card, cAction, targetInfo));

            #region Sound Handling
            PlaySound("distribute_community_cards");
            #endregion
        }
        IEnumerator moveCard(Transform card, CardAction cAction, WorldInfo target, UnityEngine.Events.UnityAction onCompleted = null)
        {
            float speed = cAction.Speed;
            float rotationSpeed = cAction.rotationSpeed;
            float scaleSpeed = cAction.scalingSpeed;

            // Steps position, rotation and scale toward the target once per frame, until equallTo
            // reports the card has arrived; onCompleted runs only after that.
            while (!target.equallTo(card))
            {
                card.position = Vector3.MoveTowards(card.position, target.position, speed * Time.deltaTime);
                card.rotation = Quaternion.RotateTowards(card.rotation, target.rotation, rotationSpeed);
                card.localScale = Vector3.MoveTowards(card.localScale, target.scaling, scaleSpeed * Time.deltaTime);
                yield return null;
            }

            if (onCompleted != null)
            {
                onCompleted();
            }
        }

        void loadTextureOnCard(GameObject cardObj, string value)
        {
            var renderer = cardObj.GetComponent<MeshRenderer>();
            // The texture comes from Resources under deck_cards with the lower-cased card value,
            // so "Kh" loads "deck_cards/kh". A missing renderer or texture only logs a warning and
            // leaves the card as it was.
            string path = "deck_cards/" + value.ToLower();
            var tex = Resources.Load<Texture>(path);

            if (renderer == null || tex == null)
            {
                CDebug.Warn("Load Texture On Cards Fails " + value);
                return;
            }

            renderer.material.mainTexture = tex;
        }

        void PlaySound(string action)
        {
            PokerInGameSound.PlaySound(audioSource, action);
        }
        void UpdateHandStrength()
        {
            // The hand-strength panel is skipped when gameMode is 3. Otherwise it is shown when
            // either the saved or the temporary HSM status is ON.
            if (CasinoData.Instance.gameMode != 3)
            {
                if (UserInfo.Instance.playerInfo.HSMStatus == (int)HAND_STRENGTH_STATUS.ON || UserInfo.Instance.tempHSMStatus == (int)HAND_STRENGTH_STATUS.ON)
                {
                    DalreTro.UI.UIManager.Instance.updateUI(ScreenInfo.GetHandStrengthInfo);
                }
            }
        }
    }
}
