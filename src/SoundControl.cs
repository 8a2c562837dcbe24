/*
 * Creates one AudioSource for every background-music and sound-effect clip and gives the rest of
 * the game a single static handle, i, for playing, stopping and muting them. Awake builds every
 * source through SetSound, so nothing here can be played before Awake has run. Start then applies
 * the saved music and effect on/off flags from DataControl.i. Update keeps the looping title music
 * going only while MenuControl.i.titlePanel is active and stops both title tracks otherwise.
 * Character voices are chosen by DataControl.i.selectedCharacter, and a delayed random voice line
 * and a delayed vibration run as coroutines.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Awake assigns the static i to whichever instance wakes, so with two copies in a scene the later
/// one would receive every call made through i.
/// </summary>
public class SoundControl : MonoBehaviour {

    // BGM, SE를 제어하는 스크립트.

    public static SoundControl i;

    /// <summary>
    /// Every AudioSource field is overwritten in Awake with a source built in code, so anything
    /// assigned to these in the Inspector is replaced at startup. The seven sources in this group
    /// are the only ones MuteBGM touches.
    /// </summary>
    public AudioSource bgmTitle;
    public AudioSource bgmTitleVoice;
    public AudioSource bgmNew;
    public AudioSource bgmOver;
    public AudioSource bgmOld;
    public AudioSource bgmEnd;
    public AudioSource bgmStory;

    /// <summary>
    /// Effect sources from here on are created without looping. MuteSound mutes them as one group,
    /// separately from the music.
    /// </summary>
    public AudioSource bStart; //게임시작버튼
    public AudioSource bMenu; //일반메뉴버튼
    public AudioSource bTap; //기본 터치버튼
    public AudioSource bTap2; //2페이지 캐릭터 터치버튼
    public AudioSource itemBuy; //상점 아이템 구입버튼

    public AudioSource playerHit; //녹색 충돌
    public AudioSource playerSlide; //적색 충돌

    /// <summary>
    /// Foot and heel each have new, over and old groups. Each group holds five numbered step
    /// sources plus one jump source. No method in this class plays them, so callers reach them
    /// through i.
    /// </summary>
    public AudioSource footNew1; //얼지않는 달리기사운드
    public AudioSource footNew2;
    public AudioSource footNew3;
    public AudioSource footNew4;
    public AudioSource footNew5;

    public AudioSource footNewJump;

    public AudioSource footOld1; //딱히 사운드 없는 거 같은데
    public AudioSource footOld2;
    public AudioSource footOld3;
    public AudioSource footOld4;
    public AudioSource footOld5;

    public AudioSource footOldJump;

    public AudioSource footOver1; //우웩
    public AudioSource footOver2;
    public AudioSource footOver3;
    public AudioSource footOver4;
    public AudioSource footOver5;

    public AudioSource footOverJump;

    public AudioSource heelNew1; //얼지않는 구두힐80
    public AudioSource heelNew2;
    public AudioSource heelNew3;
    public AudioSource heelNew4;
    public AudioSource heelNew5;

    public AudioSource heelNewJump;

    public AudioSource heelOver1; //우웩인듯
    public AudioSource heelOver2;
    public AudioSource heelOver3;
    public AudioSource heelOver4;
    public AudioSource heelOver5;

    public AudioSource heelOverJump;

    public AudioSource heelOld1; //딱히 사운드 없는 거 같은데
    public AudioSource heelOld2;
    public AudioSource heelOld3;
    public AudioSource heelOld4;
    public AudioSource heelOld5;

    public AudioSource heelOldJump;

    public AudioSource getSoul;
    public AudioSource gaugePlus;
    public AudioSource gaugePiece;
    public AudioSource gaugeFull;
    public AudioSource bonusSoul;

    public AudioSource useItem;

    public AudioSource daraeSelect;
    public AudioSource daraeBreath;
    public AudioSource daraeHit;
    public AudioSource daraeDie1;
    public AudioSource daraeDie2; // 짤림 이슈
    public AudioSource daraeDie3;
    public AudioSource daraeJump;
    public AudioSource daraeSlide;
    /// <summary>
    /// Sized 12 to match Awake, which fills slots 0 to 11. MuteSound and StopMent loop over exactly
    /// 12 indices, so the size, the fill and those loops must change together. PlayVoice reaches
    /// only five of the twelve slots for each character.
    /// </summary>
    public AudioSource[] daraeMent = new AudioSource[12];

    public AudioSource somiSelect;
    public AudioSource somiBreath;
    public AudioSource somiHit;
    public AudioSource somiDie1;
    public AudioSource somiDie2;
    public AudioSource somiDie3;
    public AudioSource somiJump;
    public AudioSource somiSlide;
    public AudioSource[] somiMent = new AudioSource[12];

    public AudioSource kimSelect;
    public AudioSource kimBreath;
    public AudioSource kimHit;
    public AudioSource kimDie1;
    public AudioSource kimDie2;
    public AudioSource kimDie3;
    public AudioSource kimJump;
    public AudioSource kimSlide;
    public AudioSource[] kimMent = new AudioSource[12];

    public AudioSource sunSelect;
    public AudioSource sunBreath;
    public AudioSource sunHit;
    public AudioSource sunDie1;
    public AudioSource sunDie2;
    public AudioSource sunDie3;
    public AudioSource sunJump;
    public AudioSource sunSlide;
    public AudioSource[] sunMent = new AudioSource[12];

    public AudioSource obsLocker1;
    public AudioSource obsLocker2;

    public AudioSource obsEasel1;
    public AudioSource obsEasel2;

    public AudioSource obsStatue;

    public AudioSource obsFigure1;
    public AudioSource obsFigure2;

    public AudioSource obsShutter;

    public AudioSource obsCat;
    public AudioSource obsRoot;
    public AudioSource obsTree1;
    public AudioSource obsTree2;
    public AudioSource obsPot;

    public AudioSource obsDesk1;
    public AudioSource obsDesk2;
    public AudioSource obsStove;
    public AudioSource obsOrgan1;
    public AudioSource obsOrgan2;
    public AudioSource obsClock1;
    public AudioSource obsClock2;
    public AudioSource obsBed1;
    public AudioSource obsBed2;
    public AudioSource obsLight;

    public AudioSource preGhost;

    public AudioSource overghost1;
    public AudioSource overghost2;
    public AudioSource overghost3;
    public AudioSource overghost4;
    public AudioSource overghost5;

    public AudioSource oldghost1;
    public AudioSource oldghost2;
    public AudioSource oldghost3;
    public AudioSource oldghost4;
    public AudioSource oldghost5;

    public AudioSource groundFall;
    public AudioSource groundFall2;

    public AudioSource deadSun;
    public AudioSource deadSun2;

    public AudioSource itemAura;
    public AudioSource respawn;

    string soundPath = "file:///mnt/sdcard/DC2/";

    /// <summary>
    /// Sets the singleton first and then creates every source in one pass. All other methods
    /// dereference these fields without null checks, so they depend on Awake having completed.
    /// </summary>
    void Awake() {
        //싱글톤 패턴 설정
        i = this;

        {
            ///////배경음악//////

            bgmTitle = SetSound("bgm_title", true);
            // This is the only music source created without looping, so it plays once. Update
            // checks its isPlaying to decide when the looping title track may start.
            bgmTitleVoice = SetSound("bgm_title_voice", false);
            bgmNew = SetSound("bgm_new", true);
            bgmOver = SetSound("bgm_over", true);
            bgmOld = SetSound("bgm_old", true);
            bgmEnd = SetSound("bgm_end", true);
            bgmStory = SetSound("bgm_story", true);

            ////SE////

            //일반버튼
            bStart = SetSound("btn_start", false);
            // Button sources are played with plain Play by callers, so a fast second press
            // restarts the clip rather than overlapping it.
            bMenu = SetSound("btn_menu", false);
            bTap = SetSound("btn_tap", false);
            bTap2 = SetSound("btn_tap2", false);

            // 아이템 구매 버튼 //
            itemBuy = SetSound("item_buy", false);

            // 충돌 //
            playerHit = SetSound("player_hit", false);
            playerSlide = SetSound("player_slide", false);

            // 얼지않는존 /////
            footNew1 = SetSound("foot_new_girl1", false);
            // The file name number and the field number match here (girl1 to footNew1), unlike the
            // Ment arrays.
            footNew2 = SetSound("foot_new_girl2", false);
            footNew3 = SetSound("foot_new_girl3", false);
            footNew4 = SetSound("foot_new_girl4", false);
            footNew5 = SetSound("foot_new_girl5", false);

            footNewJump = SetSound("foot_new_girl_jump", false);

            footOver1 = SetSound("foot_over_girl1", false);
            footOver2 = SetSound("foot_over_girl2", false);
            footOver3 = SetSound("foot_over_girl3", false);
            footOver4 = SetSound("foot_over_girl4", false);
            footOver5 = SetSound("foot_over_girl5", false);

            footOverJump = SetSound("foot_over_girl_jump", false);

            footOld1 = SetSound("foot_old_girl1", false);
            footOld2 = SetSound("foot_old_girl2", false);
            footOld3 = SetSound("foot_old_girl3", false);
            footOld4 = SetSound("foot_old_girl4", false);
            footOld5 = SetSound("foot_old_girl5", false);

            footOldJump = SetSound("foot_old_girl_jump", false);

            heelNew1 = SetSound("foot_new_heel1", false);
            heelNew2 = SetSound("foot_new_heel2", false);
            heelNew3 = SetSound("foot_new_heel3", false);
            heelNew4 = SetSound("foot_new_heel4", false);
            heelNew5 = SetSound("foot_new_heel5", false);

            heelNewJump = SetSound("foot_new_heel_jump", false);

            heelOver1 = SetSound("foot_over_heel1", false);
            heelOver2 = SetSound("foot_over_heel2", false);
            heelOver3 = SetSound("foot_over_heel3", false);
            heelOver4 = SetSound("foot_over_heel4", false);
            heelOver5 = SetSound("foot_over_heel5", false);

            heelOverJump = SetSound("foot_over_heel_jump", false);

            heelOld1 = SetSound("foot_old_heel1", false);
            heelOld2 = SetSound("foot_old_heel2", false);
            heelOld3 = SetSound("foot_old_heel3", false);
            heelOld4 = SetSound("foot_old_heel4", false);
            heelOld5 = SetSound("foot_old_heel5", false);

            heelOldJump = SetSound("foot_old_heel_jump", false);

            //게이지 채워지는 소리
            getSoul = SetSound("get_soul", false);
            gaugePlus = SetSound("gauge_plus", false);
            gaugePiece = SetSound("gauge_piece", false);
            gaugeFull = SetSound("gauge_full", false);
            bonusSoul = SetSound("bonus_soul", false);

            //아이템 사용 소리
            useItem = SetSound("use_item", false);

            //최초 터치시 소리
            daraeSelect = SetSound("darae_select", false);
            daraeBreath = SetSound("darae_breath", false);
            daraeHit = SetSound("darae_hit", false);
            daraeDie1 = SetSound("darae_die1", false);
            daraeDie2 = SetSound("darae_die2", false);
            daraeDie3 = SetSound("darae_die3", false);
            daraeJump = SetSound("darae_jump", false);
            daraeSlide = SetSound("darae_slide", false);

            // Array slots are zero-based while the file names count from 1, so slot 0 holds
            // darae_ment1 and slot 11 holds darae_ment12. The same offset applies to the somi, kim
            // and sun arrays.
            daraeMent[0] = SetSound("darae_ment1", false);
            daraeMent[1] = SetSound("darae_ment2", false);
            daraeMent[2] = SetSound("darae_ment3", false);
            daraeMent[3] = SetSound("darae_ment4", false);
            daraeMent[4] = SetSound("darae_ment5", false);
            daraeMent[5] = SetSound("darae_ment6", false);
            daraeMent[6] = SetSound("darae_ment7", false);
            daraeMent[7] = SetSound("darae_ment8", false);
            daraeMent[8] = SetSound("darae_ment9", false);
            daraeMent[9] = SetSound("darae_ment10", false);
            daraeMent[10] = SetSound("darae_ment11", false);
            daraeMent[11] = SetSound("darae_ment12", false);

            somiSelect = SetSound("somi_select", false);
            somiBreath = SetSound("somi_breath", false);
            somiHit = SetSound("somi_hit", false);
            somiDie1 = SetSound("somi_die1", false);
            somiDie2 = SetSound("somi_die2", false);
            somiDie3 = SetSound("somi_die3", false);
            somiJump = SetSound("somi_jump", false);
            somiSlide = SetSound("somi_slide", false);

            // Filled in the same order as daraeMent. PlayVoice maps Ment1 to Ment5 onto different
            // slots for each character.
            somiMent[0] = SetSound("somi_ment1", false);
            somiMent[1] = SetSound("somi_ment2", false);
            somiMent[2] = SetSound("somi_ment3", false);
            somiMent[3] = SetSound("somi_ment4", false);
            somiMent[4] = SetSound("somi_ment5", false);
            somiMent[5] = SetSound("somi_ment6", false);
            somiMent[6] = SetSound("somi_ment7", false);
            somiMent[7] = SetSound("somi_ment8", false);
            somiMent[8] = SetSound("somi_ment9", false);
            somiMent[9] = SetSound("somi_ment10", false);
            somiMent[10] = SetSound("somi_ment11", false);
            somiMent[11] = SetSound("somi_ment12", false);

            kimSelect = SetSound("kim_select", false);
            kimBreath = SetSound("kim_breath", false);
            kimHit = SetSound("kim_hit", false);
            kimDie1 = SetSound("kim_die1", false);
            kimDie2 = SetSound("kim_die2", false);
            kimDie3 = SetSound("kim_die3", false);
            kimJump = SetSound("kim_jump", false);
            kimSlide = SetSound("kim_slide", false);

            kimMent[0] = SetSound("kim_ment1", false);
            kimMent[1] = SetSound("kim_ment2", false);
            kimMent[2] = SetSound("kim_ment3", false);
            kimMent[3] = SetSound("kim_ment4", false);
            kimMent[4] = SetSound("kim_ment5", false);
            kimMent[5] = SetSound("kim_ment6", false);
            kimMent[6] = SetSound("kim_ment7", false);
            kimMent[7] = SetSound("kim_ment8", false);
            kimMent[8] = SetSound("kim_ment9", false);
            kimMent[9] = SetSound("kim_ment10", false);
            kimMent[10] = SetSound("kim_ment11", false);
            kimMent[11] = SetSound("kim_ment12", false);

            sunSelect = SetSound("sun_select", false);
            sunBreath = SetSound("sun_breath", false);
            sunHit = SetSound("sun_hit", false);
            sunDie1 = SetSound("sun_die1", false);
            sunDie2 = SetSound("sun_die2", false);
            sunDie3 = SetSound("sun_die3", false);
            sunJump = SetSound("sun_jump", false);
            sunSlide = SetSound("sun_slide", false);

            sunMent[0] = SetSound("sun_ment1", false);
            sunMent[1] = SetSound("sun_ment2", false);
            sunMent[2] = SetSound("sun_ment3", false);
            sunMent[3] = SetSound("sun_ment4", false);
            sunMent[4] = SetSound("sun_ment5", false);
            sunMent[5] = SetSound("sun_ment6", false);
            sunMent[6] = SetSound("sun_ment7", false);
            sunMent[7] = SetSound("sun_ment8", false);
            sunMent[8] = SetSound("sun_ment9", false);
            sunMent[9] = SetSound("sun_ment10", false);
            sunMent[10] = SetSound("sun_ment11", false);
            sunMent[11] = SetSound("sun_ment12", false);

            //장애물 관련
            obsLocker1 = SetSound("snd_obs_locker1", false);
            obsLocker2 = SetSound("snd_obs_locker2", false);

            obsEasel1 = SetSound("snd_obs_easel1", false);
            obsEasel2 = SetSound("snd_obs_easel2", false);

            // The field name and the file name differ here (obsStatue loads
            // snd_obs_plaster_figure), so search by file name when replacing the clip.
            obsStatue = SetSound("snd_obs_plaster_figure", false);

            obsFigure1 = SetSound("snd_obs_human_figure1", false);
            obsFigure2 = SetSound("snd_obs_human_figure2", false);

            obsShutter = SetSound("snd_obs_shutter", false);

            obsCat = SetSound("snd_obs_cat", false);
            obsRoot = SetSound("snd_obs_tree_root", false);
            obsTree1 = SetSound("snd_obs_tree1", false);
            obsTree2 = SetSound("snd_obs_tree2", false);
            obsPot = SetSound("snd_obs_flowerpot", false);

            obsDesk1 = SetSound("snd_obs_desk1", false);
            obsDesk2 = SetSound("snd_obs_desk2", false);
            obsStove = SetSound("snd_obs_fireplace", false);
            obsOrgan1 = SetSound("snd_obs_organ1", false);
            obsOrgan2 = SetSound("snd_obs_organ2", false);
            obsClock1 = SetSound("snd_obs_g_clock1", false);
            obsClock2 = SetSound("snd_obs_g_clock2", false);
            obsBed1 = SetSound("snd_obs_bed1", false);
            obsBed2 = SetSound("snd_obs_bed2", false);
            obsLight = SetSound("snd_obs_f_light", false);

            // 유령 소리 관련

            preGhost = SetSound("pre_ghost", false);

            // These five ghost sources and the oldghost group below are plain fields, not an
            // array, so any code that picks one at random must name each one.
            overghost1 = SetSound("snd_overghost1", false);
            overghost2 = SetSound("snd_overghost2", false);
            overghost3 = SetSound("snd_overghost3", false);
            overghost4 = SetSound("snd_overghost4", false);
            overghost5 = SetSound("snd_overghost5", false);

            oldghost1 = SetSound("snd_oldghost1", false);
            oldghost2 = SetSound("snd_oldghost2", false);
            oldghost3 = SetSound("snd_oldghost3", false);
            oldghost4 = SetSound("snd_oldghost4", false);
            oldghost5 = SetSound("snd_oldghost5", false);

            // 지면 추락 //

            groundFall = SetSound("ground_fall", false);
            groundFall2 = SetSound("ground_fall2", false);

            // 태양의 노래 소멸 //
            deadSun = SetSound("dead_sun", false);
            deadSun2 = SetSound("dead_sun2", false);

            itemAura = SetSound("item_aura", false);

            respawn = SetSound("respawn", false);
        }
    }

    /// <summary>
    /// Each call adds a new AudioSource component to this GameObject, so calling it after Awake
    /// adds another source instead of replacing the one in a field. The clip comes from a Resources
    /// folder: for example, "bgm_new" loads "Sound/bgm_new". The as-cast leaves clip null when no
    /// asset of type AudioClip is found under that path. The loop flag is the only setting that
    /// differs between callers.
    /// </summary>
    public AudioSource SetSound(string fileName, bool loop) {
        AudioSource src = gameObject.AddComponent<AudioSource>();
        src.clip = Resources.Load("Sound/" + fileName) as AudioClip;
        Resources.UnloadAsset(src.clip);
        // A source never starts when created or enabled; every sound waits for an explicit Play
        // call.
        src.playOnAwake = false;
        src.loop = loop;
        // panLevel 0 makes the source fully 2D, so its volume does not depend on where the
        // AudioListener sits.
        src.panLevel = 0f;
        return src;
    }

    //Start
    void Start() {
        //배경음 재생
        if (DataControl.i.bgmOn) {
            // This runs once, after all Awake calls, so every source already exists. Muting rather
            // than stopping lets a playing track keep advancing silently, so switching music back
            // on later resumes it where it would have been.
            i.MuteBGM(false);
        }
        else {
            i.MuteBGM(true);
        }

        // Effects use a flag separate from the music, so the player can silence effects while
        // keeping the music on, or the reverse.
        if (DataControl.i.soundOn) {
            i.MuteSound(false);
        }
        else {
            i.MuteSound(true);
        }
    }

    /// <summary>
    /// Reads MenuControl.i.titlePanel on every frame, so MenuControl.i must be set before the first
    /// Update.
    /// </summary>
    void Update() {
        if (MenuControl.i.titlePanel.activeInHierarchy) {
            // PlayBGM does nothing while bgmTitle is already playing. Once the one-shot voice
            // track is idle, the looping title music starts on the next frame and then keeps
            // going. Nothing here starts bgmTitleVoice, and a voice started later does not stop
            // title music that is already playing.
            if (bgmTitleVoice.isPlaying == false) {
                i.PlayBGM(i.bgmTitle);
            }
        }
        else {
            // This repeats on every frame the panel is hidden. Stop on an idle source has no
            // effect, so the repetition only matters on the first frame after the panel closes.
            bgmTitleVoice.Stop();
            bgmTitle.Stop();
        }
    }

    // 소리 뮤트 관련
    public void MuteBGM(bool setValue) {
        // Sets the same flag on all seven music sources, including the title voice and story
        // tracks. Playback state is left as it is.
        bgmTitle.mute = setValue;
        bgmTitleVoice.mute = setValue;
        bgmNew.mute = setValue;
        bgmOver.mute = setValue;
        bgmOld.mute = setValue;
        bgmEnd.mute = setValue;
        bgmStory.mute = setValue;
    }

    public void MuteSound(bool setValue) {
        // Covers every effect source created in Awake and none of the seven music sources. A
        // source added to Awake must also be added here, or it will ignore the sound setting.
        bStart.mute = setValue;
        bMenu.mute = setValue;
        bTap.mute = setValue;
        bTap2.mute = setValue;
        itemBuy.mute = setValue;
        playerHit.mute = setValue;
        playerSlide.mute = setValue;
        footNew1.mute = setValue;
        footNew2.mute = setValue;
        footNew3.mute = setValue;
        footNew4.mute = setValue;
        footNew5.mute = setValue;
        footNewJump.mute = setValue;
        footOld1.mute = setValue;
        footOld2.mute = setValue;
        footOld3.mute = setValue;
        footOld4.mute = setValue;
        footOld5.mute = setValue;
        footOldJump.mute = setValue;
        footOver1.mute = setValue;
        footOver2.mute = setValue;
        footOver3.mute = setValue;
        footOver4.mute = setValue;
        footOver5.mute = setValue;
        footOverJump.mute = setValue;
        heelNew1.mute = setValue;
        heelNew2.mute = setValue;
        heelNew3.mute = setValue;
        heelNew4.mute = setValue;
        heelNew5.mute = setValue;
        heelNewJump.mute = setValue;
        heelOld1.mute = setValue;
        heelOld2.mute = setValue;
        heelOld3.mute = setValue;
        heelOld4.mute = setValue;
        heelOld5.mute = setValue;
        heelOldJump.mute = setValue;
        heelOver1.mute = setValue;
        heelOver2.mute = setValue;
        heelOver3.mute = setValue;
        heelOver4.mute = setValue;
        heelOver5.mute = setValue;
        heelOverJump.mute = setValue;
        getSoul.mute = setValue;
        gaugePlus.mute = setValue;
        gaugePiece.mute = setValue;
        gaugeFull.mute = setValue;
        bonusSoul.mute = setValue;
        useItem.mute = setValue;
        daraeSelect.mute = setValue;
        daraeBreath.mute = setValue;
        daraeHit.mute = setValue;
        daraeDie1.mute = setValue;
        daraeDie2.mute = setValue;
        daraeDie3.mute = setValue;
        daraeJump.mute = setValue;
        daraeSlide.mute = setValue;
        // Inside these loops, i is the local counter, which hides the static singleton field of
        // the same name for the body of the loop.
        for (int i = 0; i < 12; i++) {
            daraeMent[i].mute = setValue;
        }
        somiSelect.mute = setValue;
        somiBreath.mute = setValue;
        somiHit.mute = setValue;
        somiDie1.mute = setValue;
        somiDie2.mute = setValue;
        somiDie3.mute = setValue;
        somiJump.mute = setValue;
        somiSlide.mute = setValue;
        for (int i = 0; i < 12; i++) {
            somiMent[i].mute = setValue;
        }
        kimSelect.mute = setValue;
        kimBreath.mute = setValue;
        kimHit.mute = setValue;
        kimDie1.mute = setValue;
        kimDie2.mute = setValue;
        kimDie3.mute = setValue;
        kimJump.mute = setValue;
        kimSlide.mute = setValue;
        for (int i = 0; i < 12; i++) {
            kimMent[i].mute = setValue;
        }
        sunSelect.mute = setValue;
        sunBreath.mute = setValue;
        sunHit.mute = setValue;
        sunDie1.mute = setValue;
        sunDie2.mute = setValue;
        sunDie3.mute = setValue;
        sunJump.mute = setValue;
        sunSlide.mute = setValue;
        for (int i = 0; i < 12; i++) {
            sunMent[i].mute = setValue;
        }
        obsLocker1.mute = setValue;
        obsLocker2.mute = setValue;
        obsEasel1.mute = setValue;
        obsEasel2.mute = setValue;
        obsStatue.mute = setValue;
        obsFigure1.mute = setValue;
        obsFigure2.mute = setValue;
        obsShutter.mute = setValue;
        obsCat.mute = setValue;
        obsRoot.mute = setValue;
        obsTree1.mute = setValue;
        obsTree2.mute = setValue;
        obsPot.mute = setValue;
        obsDesk1.mute = setValue;
        obsDesk2.mute = setValue;
        obsStove.mute = setValue;
        obsOrgan1.mute = setValue;
        obsOrgan2.mute = setValue;
        obsClock1.mute = setValue;
        obsClock2.mute = setValue;
        obsBed1.mute = setValue;
        obsBed2.mute = setValue;
        obsLight.mute = setValue;
        preGhost.mute = setValue;
        overghost1.mute = setValue;
        overghost2.mute = setValue;
        overghost3.mute = setValue;
        overghost4.mute = setValue;
        overghost5.mute = setValue;
        oldghost1.mute = setValue;
        oldghost2.mute = setValue;
        oldghost3.mute = setValue;
        oldghost4.mute = setValue;
        oldghost5.mute = setValue;
        groundFall.mute = setValue;
        groundFall2.mute = setValue;
        deadSun.mute = setValue;
        deadSun2.mute = setValue;
        itemAura.mute = setValue;
        respawn.mute = setValue;
    }

    /// <summary>
    /// Starts the source only when it is idle, so calling this every frame, as Update does, does
    /// not rewind the track. Any source can be passed, not only music.
    /// </summary>
    public void PlayBGM(AudioSource aSource) {
        if (aSource.isPlaying == false)
            aSource.Play();
    }

    /// <summary>
    /// Characters are numbered 1 to 4 here (1 darae, 2 somi, 3 kim, 4 sun), while PlayVoice,
    /// StopVoice and StopMent use 0 to 3. Any other n plays only the tap sound.
    /// </summary>
    public void StoryMenuSound(int n) {
        // The tap sound plays on every call and restarts if it is already sounding. The character
        // select voice below is not restarted while it is playing.
        bTap2.Play();
        switch (n) {
        case 1:
            if (daraeSelect.isPlaying == false) {
                daraeSelect.Play();
            }
            break;
        case 2:
            if (somiSelect.isPlaying == false) {
                somiSelect.Play();
            }
            break;
        case 3:
            if (kimSelect.isPlaying == false) {
                kimSelect.Play();
            }
            break;
        case 4:
            if (sunSelect.isPlaying == false) {
                sunSelect.Play();
            }
            break;
        }
    }

    /// <summary>
    /// The character comes from DataControl.i.selectedCharacter, using 0 to 3. An unknown character
    /// or type string plays nothing. Breath, Hit and the three Die types restart their clip on each
    /// call. Jump and Slide are skipped while already playing, so rapid repeated jumps do not cut
    /// their own voice off.
    /// </summary>
    public void PlayVoice(string type) {
        switch (DataControl.i.selectedCharacter) {
        case 0:
            switch (type) {
            case "Breath":
                daraeBreath.Play();
                break;
            case "Hit":
                daraeHit.Play();
                break;
            case "Die1":
                daraeDie1.Play();
                break;
            case "Die2":
                daraeDie2.Play();
                break;
            case "Die3":
                daraeDie3.Play();
                break;
            case "Jump":
                // Without this guard, each jump in quick succession would rewind the clip to its
                // start.
                if (daraeJump.isPlaying == false) {
                    daraeJump.Play();
                }
                break;
            case "Slide":
                if (daraeSlide.isPlaying == false) {
                    daraeSlide.Play();
                }
                break;
            // The Ment slots differ per character. For this character, "Ment3" plays daraeMent[6],
            // which holds darae_ment7. Only slots 0, 1, 6, 7 and 9 are reachable.
            case "Ment1":
                daraeMent[0].Play();
                break;
            case "Ment2":
                daraeMent[1].Play();
                break;
            case "Ment3":
                daraeMent[6].Play();
                break;
            case "Ment4":
                daraeMent[7].Play();
                break;
            case "Ment5":
                daraeMent[9].Play();
                break;
            }
            break;
        case 1:
            switch (type) {
            case "Breath":
                somiBreath.Play();
                break;
            case "Hit":
                somiHit.Play();
                break;
            case "Die1":
                somiDie1.Play();
                break;
            case "Die2":
                somiDie2.Play();
                break;
            case "Die3":
                somiDie3.Play();
                break;
            case "Jump":
                if (somiJump.isPlaying == false) {
                    somiJump.Play();
                }
                break;
            case "Slide":
                if (somiSlide.isPlaying == false) {
                    somiSlide.Play();
                }
                break;
            // For this character, the reachable slots are 0, 1, 2, 7 and 10.
            case "Ment1":
                somiMent[0].Play();
                break;
            case "Ment2":
                somiMent[1].Play();
                break;
            case "Ment3":
                somiMent[2].Play();
                break;
            case "Ment4":
                somiMent[7].Play();
                break;
            case "Ment5":
                somiMent[10].Play();
                break;
            }
            break;
        case 2:
            switch (type) {
            case "Breath":
                kimBreath.Play();
                break;
            case "Hit":
                kimHit.Play();
                break;
            case "Die1":
                kimDie1.Play();
                break;
            case "Die2":
                kimDie2.Play();
                break;
            case "Die3":
                kimDie3.Play();
                break;
            case "Jump":
                if (kimJump.isPlaying == false) {
                    kimJump.Play();
                }
                break;
            case "Slide":
                if (kimSlide.isPlaying == false) {
                    kimSlide.Play();
                }
                break;
            // For this character, Ment1 starts at slot 1 rather than 0. The reachable slots are 1,
            // 4, 5, 9 and 10.
            case "Ment1":
                kimMent[1].Play();
                break;
            case "Ment2":
                kimMent[4].Play();
                break;
            case "Ment3":
                kimMent[5].Play();
                break;
            case "Ment4":
                kimMent[9].Play();
                break;
            case "Ment5":
                kimMent[10].Play();
                break;
            }
            break;
        case 3:
            switch (type) {
            case "Breath":
                sunBreath.Play();
                break;
            case "Hit":
                sunHit.Play();
                break;
            case "Die1":
                sunDie1.Play();
                break;
            case "Die2":
                sunDie2.Play();
                break;
            case "Die3":
                sunDie3.Play();
                break;
            case "Jump":
                if (sunJump.isPlaying == false) {
                    sunJump.Play();
                }
                break;
            case "Slide":
                if (sunSlide.isPlaying == false) {
                    sunSlide.Play();
                }
                break;
            // For this character, the reachable slots are 0, 5, 6, 9 and 11.
            case "Ment1":
                sunMent[0].Play();
                break;
            case "Ment2":
                sunMent[5].Play();
                break;
            case "Ment3":
                sunMent[6].Play();
                break;
            case "Ment4":
                sunMent[9].Play();
                break;
            case "Ment5":
                sunMent[11].Play();
                break;
            }
            break;

        }
    }

    /// <summary>
    /// Started by name so that ResetSound can cancel it with StopCoroutine("PlayCharacterMent").
    /// Name-based stopping only reaches coroutines started with the string form. Each call starts
    /// another independent delayed line, so two calls before the delay ends give two lines.
    /// </summary>
    public void PlayMent(float sec) {
        StartCoroutine("PlayCharacterMent", sec);
    }

    /// <summary>
    /// Uses the 0 to 3 numbering. Unlike PlayVoice, it walks all twelve slots, so it also stops
    /// lines started by other code. Values outside 0 to 3 do nothing.
    /// </summary>
    public void StopMent(int character) {
        switch (character) {
        case 0:
            for (int i = 0; i < 12; i++) {
                if (daraeMent[i].isPlaying) {
                    daraeMent[i].Stop();
                }
            }
            break;
        case 1:
            for (int i = 0; i < 12; i++) {
                if (somiMent[i].isPlaying) {
                    somiMent[i].Stop();
                }
            }
            break;
        case 2:
            for (int i = 0; i < 12; i++) {
                if (kimMent[i].isPlaying) {
                    kimMent[i].Stop();
                }
            }
            break;
        case 3:
            for (int i = 0; i < 12; i++) {
                if (sunMent[i].isPlaying) {
                    sunMent[i].Stop();
                }
            }
            break;
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the delay stretches or pauses with Time.timeScale. The
    /// character is read when the delay ends, not when PlayMent was called, so a character change
    /// during the wait changes whose line plays.
    /// </summary>
    IEnumerator PlayCharacterMent(float sec) {
        yield return new WaitForSeconds(sec);
        // Cuts the breathing sound first so the spoken line is not layered over it.
        StopVoice("Breath");
        // The integer form of Random.Range excludes the upper bound, so r is 0 to 4 and each of
        // the five Ment types has an equal chance. For example, r = 2 plays "Ment3".
        int r = Random.Range(0, 5);
        switch (r) {
        case 0:
            PlayVoice("Ment1");
            break;
        case 1:
            PlayVoice("Ment2");
            break;
        case 2:
            PlayVoice("Ment3");
            break;
        case 3:
            PlayVoice("Ment4");
            break;
        case 4:
            PlayVoice("Ment5");
            break;
        }
    }

    /// <summary>
    /// Only "Breath" is handled. Any other type string, or a character outside 0 to 3, stops
    /// nothing.
    /// </summary>
    public void StopVoice(string type) {
        switch (DataControl.i.selectedCharacter) {
        case 0:
            switch (type) {
            case "Breath":
                daraeBreath.Stop();
                break;
            }
            break;
        case 1:
            switch (type) {
            case "Breath":
                somiBreath.Stop();
                break;
            }
            break;
        case 2:
            switch (type) {
            case "Breath":
                kimBreath.Stop();
                break;
            }
            break;
        case 3:
            switch (type) {
            case "Breath":
                sunBreath.Stop();
                break;
            }
            break;
        }
    }

    /// <summary>
    /// Stops the five looping tracks title, new, over, old and end, and only those that are
    /// playing. bgmTitleVoice and bgmStory are not touched here. Update stops the title voice once
    /// the title panel is hidden.
    /// </summary>
    public void StopBGM() {
        if (bgmTitle.isPlaying) {
            bgmTitle.Stop();
        }
        if (bgmNew.isPlaying) {
            bgmNew.Stop();
        }
        if (bgmOver.isPlaying) {
            bgmOver.Stop();
        }
        if (bgmOld.isPlaying) {
            bgmOld.Stop();
        }
        if (bgmEnd.isPlaying) {
            bgmEnd.Stop();
        }
    }

    /// <summary>
    /// Stops the given source immediately, whether or not it is playing.
    /// </summary>
    public void Stop(AudioSource aSource) {
        aSource.Stop();
    }

    /// <summary>
    /// The setting is read when this is called, so turning vibration off during the 0.2 second wait
    /// does not cancel a vibration already scheduled.
    /// </summary>
    public void PlayVib() {
        if (!DataControl.i.vibrationOn) {
            return;
        }
        StartCoroutine("StartVibration");
    }

    IEnumerator StartVibration() {
        // The short delay places the vibration slightly after the call. WaitForSeconds uses scaled
        // time, so a timeScale of 0 holds it back.
        yield return new WaitForSeconds(0.2f);
        Handheld.Vibrate();
    }

    /// <summary>
    /// Cancels only delayed character lines still waiting in PlayCharacterMent. A line that has
    /// already started keeps playing, and StopMent is the way to cut it.
    /// </summary>
    public void ResetSound() {
        StopCoroutine("PlayCharacterMent");
    }
}
