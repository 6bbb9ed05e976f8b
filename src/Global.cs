/*
 * The game's shared state: the language, coins and progress kept in PlayerPrefs and loaded on
 * first use, the round's data handed between scenes, the filler characters for option tiles, and
 * the music, sounds, ads and store page.
 */
using System.Collections.Generic;
using UnityEngine;
using TimeForDB;
using AdService;

public static class Global
{
    /// <summary>
    /// Chosen once in the static constructor, from the system language.
    /// </summary>
    public static LanguageType g_languageType;
    /// <summary>
    /// Coins. They reach PlayerPrefs only through `g_saveJinBi`.
    /// </summary>
    public static int g_jinbiNum;
    /// <summary>
    /// These three progress values default to 301, 301 and 1 when nothing is saved, and are stored
    /// together by `g_saveUserData`.
    /// </summary>
    public static int g_currPassNum;
    public static int g_currEnablePassNum;
    public static int g_currEnableSmallPassNum;
    /// <summary>
    /// The scene name that `Loading` opens next.
    /// </summary>
    public static string g_gmName = "xxl";

    /// <summary>
    /// Round data handed from one scene to the next; nothing here persists it.
    /// </summary>
    public static int t_currJinbi;
    public static int t_timeNum;
    public static List<ChengYu> t_currDataList = new List<ChengYu>();

    // Common characters (GB2312 level 1) that fill the option tiles beside an idiom's own.
    public static string g_confuseStr =
        "啊阿埃挨哎唉哀皑癌蔼矮艾碍爱隘鞍氨安俺按暗岸胺案肮昂盎凹敖熬翱袄傲奥懊澳芭捌扒叭吧笆八疤巴拔跋靶把耙坝霸罢爸白柏百摆佰败拜稗斑班搬扳般颁板版扮拌伴瓣半办绊邦帮梆榜膀绑棒磅蚌镑傍谤苞胞包褒剥薄雹保堡饱宝" +
        "抱报暴豹鲍爆杯碑悲卑北辈背贝钡倍狈备惫焙被奔苯本笨崩绷甭泵蹦迸逼鼻比鄙笔彼碧蓖蔽毕毙毖币庇痹闭敝弊必辟壁臂避陛鞭边编贬扁便变卞辨辩辫遍标彪膘表鳖憋别瘪彬斌濒滨宾摈兵冰柄丙秉饼炳病并玻菠播拨钵波博勃搏铂" +
        "箔伯帛舶脖膊渤泊驳捕卜哺补埠不布步簿部怖擦猜裁材才财睬踩采彩菜蔡餐参蚕残惭惨灿苍舱仓沧藏操糙槽曹草厕策侧册测层蹭插叉茬茶查碴搽察岔差诧拆柴豺搀掺蝉馋谗缠铲产阐颤昌猖场尝常长偿肠厂敞畅唱倡超抄钞朝嘲潮巢" +
        "吵炒车扯撤掣彻澈郴臣辰尘晨忱沉陈趁衬撑称城橙成呈乘程惩澄诚承逞骋秤吃痴持匙池迟弛驰耻齿侈尺赤翅斥炽充冲虫崇宠抽酬畴踌稠愁筹仇绸瞅丑臭初出橱厨躇锄雏滁除楚础储矗搐触处揣川穿椽传船喘串疮窗幢床闯创吹炊捶锤" +
        "垂春椿醇唇淳纯蠢戳绰疵茨磁雌辞慈瓷词此刺赐次聪葱囱匆从丛凑粗醋簇促蹿篡窜摧崔催脆瘁粹淬翠村存寸磋撮搓措挫错搭达答瘩打大呆歹傣戴带殆代贷袋待逮怠耽担丹单郸掸胆旦氮但惮淡诞弹蛋当挡党荡档刀捣蹈倒岛祷导到稻" +
        "悼道盗德得的蹬灯登等瞪凳邓堤低滴迪敌笛狄涤翟嫡抵底地蒂第帝弟递缔颠掂滇碘点典靛垫电佃甸店惦奠淀殿碉叼雕凋刁掉吊钓调跌爹碟蝶迭谍叠丁盯叮钉顶鼎锭定订丢东冬董懂动栋侗恫冻洞兜抖斗陡豆逗痘都督毒犊独读堵睹赌" +
        "杜镀肚度渡妒端短锻段断缎堆兑队对墩吨蹲敦顿囤钝盾遁掇哆多夺垛躲朵跺舵剁惰堕蛾峨鹅俄额讹娥恶厄扼遏鄂饿恩而儿耳尔饵洱二贰发罚筏伐乏阀法珐藩帆番翻樊矾钒繁凡烦反返范贩犯饭泛坊芳方肪房防妨仿访纺放菲非啡飞肥" +
        "匪诽吠肺废沸费芬酚吩氛分纷坟焚汾粉奋份忿愤粪丰封枫蜂峰锋风疯烽逢冯缝讽奉凤佛否夫敷肤孵扶拂辐幅氟符伏俘服浮涪福袱弗甫抚辅俯釜斧脯腑府腐赴副覆赋复傅付阜父腹负富讣附妇缚咐噶嘎该改概钙盖溉干甘杆柑竿肝赶感" +
        "秆敢赣冈刚钢缸肛纲岗港杠篙皋高膏羔糕搞镐稿告哥歌搁戈鸽胳疙割革葛格蛤阁隔铬个各给根跟耕更庚羹埂耿梗工攻功恭龚供躬公宫弓巩汞拱贡共钩勾沟苟狗垢构购够辜菇咕箍估沽孤姑鼓古蛊骨谷股故顾固雇刮瓜剐寡挂褂乖拐怪" +
        "棺关官冠观管馆罐惯灌贯光广逛瑰规圭硅归龟闺轨鬼诡癸桂柜跪贵刽辊滚棍锅郭国果裹过哈骸孩海氦亥害骇酣憨邯韩含涵寒函喊罕翰撼捍旱憾悍焊汗汉夯杭航壕嚎豪毫郝好耗号浩呵喝荷菏核禾和何合盒貉阂河涸赫褐鹤贺嘿黑痕很" +
        "狠恨哼亨横衡恒轰哄烘虹鸿洪宏弘红喉侯猴吼厚候后呼乎忽瑚壶葫胡蝴狐糊湖弧虎唬护互沪户花哗华猾滑画划化话槐徊怀淮坏欢环桓还缓换患唤痪豢焕涣宦幻荒慌黄磺蝗簧皇凰惶煌晃幌恍谎灰挥辉徽恢蛔回毁悔慧卉惠晦贿秽会烩" +
        "汇讳诲绘荤昏婚魂浑混豁活伙火获或惑霍货祸击圾基机畸稽积箕肌饥迹激讥鸡姬绩缉吉极棘辑籍集及急疾汲即嫉级挤几脊己蓟技冀季伎祭剂悸济寄寂计记既忌际妓继纪嘉枷夹佳家加荚颊贾甲钾假稼价架驾嫁歼监坚尖笺间煎兼肩艰" +
        "奸缄茧检柬碱硷拣捡简俭剪减荐槛鉴践贱见键箭件健舰剑饯渐溅涧建僵姜将浆江疆蒋桨奖讲匠酱降蕉椒礁焦胶交郊浇骄娇嚼搅铰矫侥脚狡角饺缴绞剿教酵轿较叫窖揭接皆秸街阶截劫节桔杰捷睫竭洁结解姐戒藉芥界借介疥诫届巾筋" +
        "斤金今津襟紧锦仅谨进靳晋禁近烬浸尽劲荆兢茎睛晶鲸京惊精粳经井警景颈静境敬镜径痉靖竟竞净炯窘揪究纠玖韭久灸九酒厩救旧臼舅咎就疚鞠拘狙疽居驹菊局咀矩举沮聚拒据巨具距踞锯俱句惧炬剧捐鹃娟倦眷卷绢撅攫抉掘倔爵" +
        "觉决诀绝均菌钧军君峻俊竣浚郡骏喀咖卡咯开揩楷凯慨刊堪勘坎砍看康慷糠扛抗亢炕考拷烤靠坷苛柯棵磕颗科壳咳可渴克刻客课肯啃垦恳坑吭空恐孔控抠口扣寇枯哭窟苦酷库裤夸垮挎跨胯块筷侩快宽款匡筐狂框矿眶旷况亏盔岿窥" +
        "葵奎魁傀馈愧溃坤昆捆困括扩廓阔垃拉喇蜡腊辣啦莱来赖蓝婪栏拦篮阑兰澜谰揽览懒缆烂滥琅榔狼廊郎朗浪捞劳牢老佬姥酪烙涝勒乐雷镭蕾磊累儡垒擂肋类泪棱楞冷厘梨犁黎篱狸离漓理李里鲤礼莉荔吏栗丽厉励砾历利傈例俐痢立" +
        "粒沥隶力璃哩俩联莲连镰廉怜涟帘敛脸链恋炼练粮凉梁粱良两辆量晾亮谅撩聊僚疗燎寥辽潦了撂镣廖料列裂烈劣猎琳林磷霖临邻鳞淋凛赁吝拎玲菱零龄铃伶羚凌灵陵岭领另令溜琉榴硫馏留刘瘤流柳六龙聋咙笼窿隆垄拢陇楼娄搂篓" +
        "漏陋芦卢颅庐炉掳卤虏鲁麓碌露路赂鹿潞禄录陆戮驴吕铝侣旅履屡缕虑氯律率滤绿峦挛孪滦卵乱掠略抡轮伦仑沦纶论萝螺罗逻锣箩骡裸落洛骆络妈麻玛码蚂马骂嘛吗埋买麦卖迈脉瞒馒蛮满蔓曼慢漫谩芒茫盲氓忙莽猫茅锚毛矛铆卯" +
        "茂冒帽貌贸么玫枚梅酶霉煤没眉媒镁每美昧寐妹媚门闷们萌蒙檬盟锰猛梦孟眯醚靡糜迷谜弥米秘觅泌蜜密幂棉眠绵冕免勉娩缅面苗描瞄藐秒渺庙妙蔑灭民抿皿敏悯闽明螟鸣铭名命谬摸摹蘑模膜磨摩魔抹末莫墨默沫漠寞陌谋牟某拇" +
        "牡亩姆母墓暮幕募慕木目睦牧穆拿哪呐钠那娜纳氖乃奶耐奈南男难囊挠脑恼闹淖呢馁内嫩能妮霓倪泥尼拟你匿腻逆溺蔫拈年碾撵捻念娘酿鸟尿捏聂孽啮镊镍涅您柠狞凝宁拧泞牛扭钮纽脓浓农弄奴努怒女暖虐疟挪懦糯诺哦欧鸥殴藕" +
        "呕偶沤啪趴爬帕怕琶拍排牌徘湃派攀潘盘磐盼畔判叛乓庞旁耪胖抛咆刨炮袍跑泡呸胚培裴赔陪配佩沛喷盆砰抨烹澎彭蓬棚硼篷膨朋鹏捧碰坯砒霹批披劈琵毗啤脾疲皮匹痞僻屁譬篇偏片骗飘漂瓢票撇瞥拼频贫品聘乒坪苹萍平凭瓶评";

    /// <summary>
    /// Created on first use by `initAudio` and kept across scene loads.
    /// </summary>
    private static GameObject m_audioObj;
    private static AudioSource m_bgMusic;
    private static AudioSource m_sound;
    private static InterstitialAd m_popAD;

    /// <summary>
    /// Runs once, before the first use of any member. Every system language other than
    /// ChineseTraditional, English included, gives CHN.
    /// </summary>
    static Global()
    {
        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            g_languageType = LanguageType.CHT;
        }
        else
        {
            g_languageType = LanguageType.CHN;
        }
        g_jinbiNum = PlayerPrefs.GetInt("jinbi", 0);
        g_currPassNum = PlayerPrefs.GetInt("currPassNum", 301);
        g_currEnablePassNum = PlayerPrefs.GetInt("currEnablePassNum", 301);
        g_currEnableSmallPassNum = PlayerPrefs.GetInt("currEnableSmallPassNum", 1);
    }

    /// <summary>
    /// Only sets the value; this method does not call `PlayerPrefs.Save`, so Unity writes it to
    /// disk later, for example on quit.
    /// </summary>
    public static void g_saveJinBi()
    {
        PlayerPrefs.SetInt("jinbi", g_jinbiNum);
    }

    public static void g_saveUserData()
    {
        PlayerPrefs.SetInt("currPassNum", g_currPassNum);
        PlayerPrefs.SetInt("currEnablePassNum", g_currEnablePassNum);
        PlayerPrefs.SetInt("currEnableSmallPassNum", g_currEnableSmallPassNum);
    }

    /// <summary>
    /// Fisher–Yates shuffle of the first `n` entries. `Random.Range` with ints excludes its
    /// maximum, so `j` runs from 0 to `i`. For n = 3, index 2 swaps with one of 0 to 2, then index
    /// 1 with 0 or 1. An `n` of 1 or less leaves the array as it is, and `n` must not exceed its
    /// length.
    /// </summary>
    public static void g_randomArr(ref int[] arr, int n)
    {
        for (int i = n - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            int temp = arr[i];
            arr[i] = arr[j];
            arr[j] = temp;
        }
    }

    /// <summary>
    /// Two sources on one object, so a one-shot sound never replaces the looping music clip.
    /// </summary>
    private static void initAudio()
    {
        if (m_audioObj == null)
        {
            m_audioObj = new GameObject("GlobalAudio");
            Object.DontDestroyOnLoad(m_audioObj);
            m_bgMusic = m_audioObj.AddComponent<AudioSource>();
            m_sound = m_audioObj.AddComponent<AudioSource>();
        }
    }

    public static void g_playBGMusic(string name)
    {
        initAudio();
        m_bgMusic.clip = Resources.Load<AudioClip>(name);
        m_bgMusic.loop = true;
        m_bgMusic.Play();
    }

    public static void g_playSound(string name)
    {
        initAudio();
        // `PlayOneShot` plays over whatever this source is already playing.
        m_sound.PlayOneShot(Resources.Load<AudioClip>(name));
    }

    public static void g_requestAdmobPopAD()
    {
        // Each request replaces the previous ad object, loaded or not.
        m_popAD = new InterstitialAd();
        m_popAD.LoadAd();
    }

    public static void g_showAdmobPopAD()
    {
        // Does nothing unless an ad was requested and has loaded.
        if (m_popAD != null && m_popAD.IsLoaded())
        {
            m_popAD.Show();
        }
    }

    public static void g_marketClick()
    {
        // Builds the store link from the app's identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
