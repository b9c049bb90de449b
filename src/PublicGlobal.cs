/*
 * Supplies the program's shared static helpers from one partial class. It wraps the kernel32 INI
 * profile calls, reads and writes whole files as bytes, and appends text logs. It escapes,
 * defaults, splits and byte-slices strings, and turns Chinese text into short letter codes using
 * the two lookup tables. It reads DataTable cells with fallbacks and looks up values in Oracle
 * through PublicDataBase._HisConn, either with ExecuteSelectCmd on SQL text whose values pass
 * through SqlValue, or with ExecuteProcedure on a ProceduceParaType array built from the type and
 * direction strings below. Several helpers chain: getSysDictVal calls GetSys_Dict_Id first;
 * getAllPartNm(string) uses getSplit, getGroupCde and getListstr; getApn and GetSysDate() depend
 * on GetSysDate(string).
 */
#region Using Directives

using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Text;
using System.Data.OracleClient;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.InteropServices;
using System.IO;

#endregion

namespace Pes_SysFrame
{
    public static partial class PublicGlobal
    {
        #region Public Variable Define

        /// <summary>
        /// 错误信息
        /// </summary>
        public static string ErrorText;


        //以下为系统所使用的API函数过程

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(
        string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// 取小字符串api
        /// </summary>
        /// <param name="lpAppName"></param>
        /// <param name="lpKeyName"></param>
        /// <param name="lpDefault"></param>
        /// <param name="lpReturnedString"></param>
        /// <param name="nSize"></param>
        /// <param name="lpFileName"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);


        /// <summary>
        /// Used by WriteInt, WriteString, DelKey and DelSection; passing a null key or value turns
        /// the Win32 write into a delete.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(
        string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// 数据处理中 进行加密、解密操作所使用的公钥
        /// </summary>
        private static string PublicKey = "YOUR_PUBLIC_KEY";

        /// <summary>
        /// 默认字符拼接符号
        /// </summary>
        public static string splitStr = "╋";

        //系统使用
        public static string yxaddr = (!(ConfigurationSettings.AppSettings["yxaddr"] == null)) ? ConfigurationSettings.AppSettings["yxaddr"].ToString() : "203.0.113.5";

        /// <summary>
        /// 数据库数据类型
        /// </summary>
        public static string Number = OracleDB.Number;
        /// <summary>
        /// Oracle type names copied from OracleDB when the class is first used; GetMaxId, GetAge
        /// and getPsSeq put them into ProceduceParaType.DataType.
        /// </summary>
        public static string Varchar2 = OracleDB.Varchar2;
        public static string Char = OracleDB.Char;
        public static string Date = OracleDB.Date;
        public static string Clob = OracleDB.Clob;

        /// <summary>
        /// 过程参数Oracle数据库参数类型
        /// </summary>
        public static string In = OracleDB.In;
        /// <summary>
        /// Parameter directions copied from OracleDB and placed in ProceduceParaType.InOut before
        /// ExecuteProcedure is called.
        /// </summary>
        public static string Out = OracleDB.Out;
        public static string InOut = OracleDB.InOut;
        /// <summary>
        /// Unlike the directions above, this value is not taken from OracleDB; GetAge uses it as
        /// the direction of its fourth slot and then reads its result from the object passed by
        /// ref, not from the array.
        /// </summary>
        public static string ReturnValue = "RETRUNVALUE";

        /// <summary>
        /// Lookup rows for GetChineseSpell: the first character of each string is an upper-case
        /// letter and the rest are the characters filed under it. Rows are searched in array order
        /// and the first row that contains a character decides its letter.
        /// </summary>
        private static string[] strChineseCharList = new string[]
        {
            "A啊阿埃挨哎唉哀皑癌蔼矮艾碍爱隘鞍氨安俺按暗岸胺案肮昂盎凹敖熬翱袄傲奥懊澳",
            "B芭捌扒叭吧笆八疤巴拔跋靶把耙坝霸罢爸白柏百摆佰败拜稗斑班搬扳般颁板版扮拌伴瓣半办绊邦帮梆榜膀绑棒磅蚌镑傍谤苞胞包褒剥薄雹保堡饱宝抱报暴豹鲍爆杯碑悲卑北辈背贝钡倍狈备惫焙被奔苯本笨崩绷甭泵蹦迸逼鼻比鄙笔彼碧蓖蔽毕毙毖币庇痹闭敝弊必辟壁臂避陛鞭边编贬扁便变卞辨辩辫遍标彪膘表鳖憋别瘪彬斌濒滨宾摈兵冰柄丙秉饼炳病并玻菠播拨钵波博勃搏铂箔伯帛舶脖膊渤泊驳捕卜哺补埠不布步簿部怖",
            "C擦猜裁材才财睬踩采彩菜蔡餐参蚕残惭惨灿苍舱仓沧藏操糙槽曹草厕策侧册测层蹭插叉茬茶查碴搽察岔差诧拆柴豺搀掺蝉馋谗缠铲产阐颤昌猖场尝常长偿肠厂敞畅唱倡超抄钞朝嘲潮巢吵炒车扯撤掣彻澈郴臣辰尘晨忱沉陈趁衬撑称城橙成呈乘程惩澄诚承逞骋秤吃痴持匙池迟弛驰耻齿侈尺赤翅斥炽充冲虫崇宠抽酬畴踌稠愁筹仇绸瞅丑臭初出橱厨躇锄雏滁除楚础储矗搐触处揣川穿椽传船喘串疮窗幢床闯创吹炊捶锤垂春椿醇唇淳纯蠢戳绰疵茨磁雌辞慈瓷词此刺赐次聪葱囱匆从丛凑粗醋簇促蹿篡窜摧崔催脆瘁粹淬翠村存寸磋撮搓措挫错",
            "D搭达答瘩打大呆歹傣戴带殆代贷袋待逮怠耽担丹单郸掸胆旦氮但惮淡诞弹蛋当挡党荡档刀捣蹈倒岛祷导到稻悼道盗德得的蹬灯登等瞪凳邓堤低滴迪敌笛狄涤翟嫡抵底地蒂第帝弟递缔颠掂滇碘点典靛垫电佃甸店惦奠淀殿碉叼雕凋刁掉吊钓调跌爹碟蝶迭谍叠丁盯叮钉顶鼎锭定订丢东冬董懂动栋侗恫冻洞兜抖斗陡豆逗痘都督毒犊独读堵睹赌杜镀肚度渡妒端短锻段断缎堆兑队对墩吨蹲敦顿囤钝盾遁掇哆多夺垛躲朵跺舵剁惰堕",
            "E蛾峨鹅俄额讹娥恶厄扼遏鄂饿恩而儿耳尔饵洱二贰",
            "F发罚筏伐乏阀法珐藩帆番翻樊矾钒繁凡烦反返范贩犯饭泛坊芳方肪房防妨仿访纺放菲非啡飞肥匪诽吠肺废沸费芬酚吩氛分纷坟焚汾粉奋份忿愤粪丰封枫蜂峰锋风疯烽逢冯缝讽奉凤佛否夫敷肤孵扶拂辐幅氟符伏俘服浮涪福袱弗甫抚辅俯釜斧脯腑府腐赴副覆赋复傅付阜父腹负富讣附妇缚咐",
            "G噶嘎该改概钙盖溉干甘杆柑竿肝赶感秆敢赣冈刚钢缸肛纲岗港杠篙皋高膏羔糕搞镐稿告哥歌搁戈鸽胳疙割革葛格蛤阁隔铬个各给根跟耕更庚羹埂耿梗工攻功恭龚供躬公宫弓巩汞拱贡共钩勾沟苟狗垢构购够辜菇咕箍估沽孤姑鼓古蛊骨谷股故顾固雇刮瓜剐寡挂褂乖拐怪棺关官冠观管馆罐惯灌贯光广逛瑰规圭硅归龟闺轨鬼诡癸桂柜跪贵刽辊滚棍锅郭国果裹过",
            "H哈骸孩海氦亥害骇酣憨邯韩含涵寒函喊罕翰撼捍旱憾悍焊汗汉夯杭航壕嚎豪毫郝好耗号浩呵喝荷菏核禾和何合盒貉阂河涸赫褐鹤贺嘿黑痕很狠恨哼亨横衡恒轰哄烘虹鸿洪宏弘红喉侯猴吼厚候后呼乎忽瑚壶葫胡蝴狐糊湖弧虎唬护互沪户花哗华猾滑画划化话槐徊怀淮坏欢环桓还缓换患唤痪豢焕涣宦幻荒慌黄磺蝗簧皇凰惶煌晃幌恍谎灰挥辉徽恢蛔回毁悔慧卉惠晦贿秽会烩汇讳诲绘荤昏婚魂浑混豁活伙火获或惑霍货祸",
            "J击圾基机畸稽积箕肌饥迹激讥鸡姬绩缉吉极棘辑籍集及急疾汲即嫉级挤几脊己蓟技冀季伎祭剂悸济寄寂计记既忌际妓继纪嘉枷夹佳家加荚颊贾甲钾假稼价架驾嫁歼监坚尖笺间煎兼肩艰奸缄茧检柬碱硷拣捡简俭剪减荐槛鉴践贱见键箭件健舰剑饯渐溅涧建僵姜将浆江疆蒋桨奖讲匠酱降蕉椒礁焦胶交郊浇骄娇嚼搅铰矫侥脚狡角饺缴绞剿教酵轿较叫窖揭接皆秸街阶截劫节桔杰捷睫竭洁结解姐戒藉芥界借介疥诫届巾筋斤金今津襟紧锦仅谨进靳晋禁近烬浸尽劲荆兢茎睛晶鲸京惊精粳经井警景颈静境敬镜径痉靖竟竞净炯窘揪究纠玖韭久灸九酒厩救旧臼舅咎就疚鞠拘狙疽居驹菊局咀矩举沮聚拒据巨具距踞锯俱句惧炬剧捐鹃娟倦眷卷绢撅攫抉掘倔爵觉决诀绝均菌钧军君峻俊竣浚郡骏",
            "K喀咖卡咯开揩楷凯慨刊堪勘坎砍看康慷糠扛抗亢炕考拷烤靠坷苛柯棵磕颗科壳咳可渴克刻客课肯啃垦恳坑吭空恐孔控抠口扣寇枯哭窟苦酷库裤夸垮挎跨胯块筷侩快宽款匡筐狂框矿眶旷况亏盔岿窥葵奎魁傀馈愧溃坤昆捆困括扩廓阔",
            "L垃拉喇蜡腊辣啦莱来赖蓝婪栏拦篮阑兰澜谰揽览懒缆烂滥琅榔狼廊郎朗浪捞劳牢老佬姥酪烙涝勒乐雷镭蕾磊累儡垒擂肋类泪棱楞冷厘梨犁黎篱狸离漓理李里鲤礼莉荔吏栗丽厉励砾历利傈例俐痢立粒沥隶力璃哩俩联莲连镰廉怜涟帘敛脸链恋炼练粮凉梁粱良两辆量晾亮谅撩聊僚疗燎寥辽潦了撂镣廖料列裂烈劣猎琳林磷霖临邻鳞淋凛赁吝拎玲菱零龄铃伶羚凌灵陵岭领另令溜琉榴硫馏留刘瘤流柳六龙聋咙笼窿隆垄拢陇楼娄搂篓漏陋芦卢颅庐炉掳卤虏鲁麓碌露路赂鹿潞禄录陆戮驴吕铝侣旅履屡缕虑氯律率滤绿峦挛孪滦卵乱掠略抡轮伦仑沦纶论萝螺罗逻锣箩骡裸落洛骆络",
            "M妈麻玛码蚂马骂嘛吗埋买麦卖迈脉瞒馒蛮满蔓曼慢漫谩芒茫盲氓忙莽猫茅锚毛矛铆卯茂冒帽貌贸么玫枚梅酶霉煤没眉媒镁每美昧寐妹媚门闷们萌蒙檬盟锰猛梦孟眯醚靡糜迷谜弥米秘觅泌蜜密幂棉眠绵冕免勉娩缅面苗描瞄藐秒渺庙妙蔑灭民抿皿敏悯闽明螟鸣铭名命谬摸摹蘑模膜磨摩魔抹末莫墨默沫漠寞陌谋牟某拇牡亩姆母墓暮幕募慕木目睦牧穆",
            "N拿哪呐钠那娜纳氖乃奶耐奈南男难囊挠脑恼闹淖呢馁内嫩能妮霓倪泥尼拟你匿腻逆溺蔫拈年碾撵捻念娘酿鸟尿捏聂孽啮镊镍涅您柠狞凝宁拧泞牛扭钮纽脓浓农弄奴努怒女暖虐疟挪懦糯诺",
            "O哦欧鸥殴藕呕偶沤",
            "P啪趴爬帕怕琶拍排牌徘湃派攀潘盘磐盼畔判叛乓庞旁耪胖抛咆刨炮袍跑泡呸胚培裴赔陪配佩沛喷盆砰抨烹澎彭蓬棚硼篷膨朋鹏捧碰坯砒霹批披劈琵毗啤脾疲皮匹痞僻屁譬篇偏片骗飘漂瓢票撇瞥拼频贫品聘乒坪苹萍平凭瓶评屏坡泼颇婆破魄迫粕剖扑铺仆莆葡菩蒲埔朴圃普浦谱曝瀑",
            "Q期欺栖戚妻七凄漆柒沏其棋奇歧畦崎脐齐旗祈祁骑起岂乞企启契砌器气迄弃汽泣讫掐恰洽牵扦钎铅千迁签仟谦乾黔钱钳前潜遣浅谴堑嵌欠歉枪呛腔羌墙蔷强抢橇锹敲悄桥瞧乔侨巧鞘撬翘峭俏窍切茄且怯窃钦侵亲秦琴勤芹擒禽寝沁青轻氢倾卿清擎晴氰情顷请庆琼穷秋丘邱球求囚酋泅趋区蛆曲躯屈驱渠取娶龋趣去圈颧权醛泉全痊拳犬券劝缺炔瘸却鹊榷确雀裙群",
            "R然燃冉染瓤壤攘嚷让饶扰绕惹热壬仁人忍韧任认刃妊纫扔仍日戎茸蓉荣融熔溶容绒冗揉柔肉茹蠕儒孺如辱乳汝入褥软阮蕊瑞锐闰润若弱",
            "S撒洒萨腮鳃塞赛三叁伞散桑嗓丧搔骚扫嫂瑟色涩森僧莎砂杀刹沙纱傻啥煞筛晒珊苫杉山删煽衫闪陕擅赡膳善汕扇缮墒伤商赏晌上尚裳梢捎稍烧芍勺韶少哨邵绍奢赊蛇舌舍赦摄射慑涉社设砷申呻伸身深娠绅神沈审婶甚肾慎渗声生甥牲升绳省盛剩胜圣师失狮施湿诗尸虱十石拾时什食蚀实识史矢使屎驶始式示士世柿事拭誓逝势是嗜噬适仕侍释饰氏市恃室视试收手首守寿授售受瘦兽蔬枢梳殊抒输叔舒淑疏书赎孰熟薯暑曙署蜀黍鼠属术述树束戍竖墅庶数漱恕刷耍摔衰甩帅栓拴霜双爽谁水睡税吮瞬顺舜说硕朔烁斯撕嘶思私司丝死肆寺嗣四伺似饲巳松耸怂颂送宋讼诵搜艘擞嗽苏酥俗素速粟僳塑溯宿诉肃酸蒜算虽隋随绥髓碎岁穗遂隧祟孙损笋蓑梭唆缩琐索锁所",
            "T塌他它她塔獭挞蹋踏胎苔抬台泰酞太态汰坍摊贪瘫滩坛檀痰潭谭谈坦毯袒碳探叹炭汤塘搪堂棠膛唐糖倘躺淌趟烫掏涛滔绦萄桃逃淘陶讨套特藤腾疼誊梯剔踢锑提题蹄啼体替嚏惕涕剃屉天添填田甜恬舔腆挑条迢眺跳贴铁帖厅听烃汀廷停亭庭挺艇通桐酮瞳同铜彤童桶捅筒统痛偷投头透凸秃突图徒途涂屠土吐兔湍团推颓腿蜕褪退吞屯臀拖托脱鸵陀驮驼椭妥拓唾",
            "W挖哇蛙洼娃瓦袜歪外豌弯湾玩顽丸烷完碗挽晚皖惋宛婉万腕汪王亡枉网往旺望忘妄威巍微危韦违桅围唯惟为潍维苇萎委伟伪尾纬未蔚味畏胃喂魏位渭谓尉慰卫瘟温蚊文闻纹吻稳紊问嗡翁瓮挝蜗涡窝我斡卧握沃巫呜钨乌污诬屋无芜梧吾吴毋武五捂午舞伍侮坞戊雾晤物勿务悟误",
            "X昔熙析西硒矽晰嘻吸锡牺稀息希悉膝夕惜熄烯溪汐犀檄袭席习媳喜铣洗系隙戏细瞎虾匣霞辖暇峡侠狭下厦夏吓掀锨先仙鲜纤咸贤衔舷闲涎弦嫌显险现献县腺馅羡宪陷限线相厢镶香箱襄湘乡翔祥详想响享项巷橡像向象萧硝霄削哮嚣销消宵淆晓小孝校肖啸笑效楔些歇蝎鞋协挟携邪斜胁谐写械卸蟹懈泄泻谢屑薪芯锌欣辛新忻心信衅星腥猩惺兴刑型形邢行醒幸杏性姓兄凶胸匈汹雄熊休修羞朽嗅锈秀袖绣墟戌需虚嘘须徐许蓄酗叙旭序畜恤絮婿绪续轩喧宣悬旋玄选癣眩绚靴薛学穴雪血勋熏循旬询寻驯巡殉汛训讯逊迅",
            "Y压押鸦鸭呀丫芽牙蚜崖衙涯雅哑亚讶焉咽阉烟淹盐严研蜒岩延言颜阎炎沿奄掩眼衍演艳堰燕厌砚雁唁彦焰宴谚验殃央鸯秧杨扬佯疡羊洋阳氧仰痒养样漾邀腰妖瑶摇尧遥窑谣姚咬舀药要耀椰噎耶爷野冶也页掖业叶曳腋夜液一壹医揖铱依伊衣颐夷遗移仪胰疑沂宜姨彝椅蚁倚已乙矣以艺抑易邑屹亿役臆逸肄疫亦裔意毅忆义益溢诣议谊译异翼翌绎茵荫因殷音阴姻吟银淫寅饮尹引隐印英樱婴鹰应缨莹萤营荧蝇迎赢盈影颖硬映哟拥佣臃痈庸雍踊蛹咏泳涌永恿勇用幽优悠忧尤由邮铀犹油游酉有友右佑釉诱又幼迂淤于盂榆虞愚舆余俞逾鱼愉渝渔隅予娱雨与屿禹宇语羽玉域芋郁吁遇喻峪御愈欲狱育誉浴寓裕预豫驭鸳渊冤元垣袁原援辕园员圆猿源缘远苑愿怨院曰约越跃钥岳粤月悦阅耘云郧匀陨允运蕴酝晕韵孕",
            "Z匝砸杂栽哉灾宰载再在咱攒暂赞赃脏葬遭糟凿藻枣早澡蚤躁噪造皂灶燥责择则泽贼怎增憎曾赠扎喳渣札轧铡闸眨栅榨咋乍炸诈摘斋宅窄债寨瞻毡詹粘沾盏斩辗崭展蘸栈占战站湛绽樟章彰漳张掌涨杖丈帐账仗胀瘴障招昭找沼赵照罩兆肇召遮折哲蛰辙者锗蔗这浙珍斟真甄砧臻贞针侦枕疹诊震振镇阵蒸挣睁征狰争怔整拯正政帧症郑证芝枝支吱蜘知肢脂汁之织职直植殖执值侄址指止趾只旨纸志挚掷至致置帜峙制智秩稚质炙痔滞治窒中盅忠钟衷终种肿重仲众舟周州洲诌粥轴肘帚咒皱宙昼骤珠株蛛朱猪诸诛逐竹烛煮拄瞩嘱主著柱助蛀贮铸筑住注祝驻抓爪拽专砖转撰赚篆桩庄装妆撞壮状椎锥追赘坠缀谆准捉拙卓桌琢茁酌啄着灼浊兹咨资姿滋淄孜紫仔籽滓子自渍字鬃棕踪宗综总纵邹走奏揍租足卒族祖诅阻组钻纂嘴醉最罪尊遵昨左佐柞做作坐座"
        };
        /// <summary>
        /// Same row layout as strChineseCharList, but searched by GetWBCode; a character can sit
        /// under a different letter here, e.g. 啊 is in the A row there and in the K row here.
        /// </summary>
        private static string[] strWuBiCharList = new string[]
        {
            "A蔼艾鞍芭靶苞薄苯蓖蔽鞭菠菜蔡苍藏草茬茶臣茨葱荡蒂东董贰藩范芳菲匪芬甘戈革葛工攻功恭巩汞贡共苟菇邯荷菏葫花划荒黄荤获或惑基蓟荚茧荐蒋匠蕉节戒藉芥靳荆茎警敬鞠菊巨菌勘苛恐苦匡葵莱蓝劳勒蕾莉荔莲菱芦萝落蔓芒茫莽茅茂萌蒙苗藐蔑摹蘑莫某墓暮幕募慕匿蔫孽欧鸥殴藕蓬匹苹萍莆葡菩蒲期欺七其蔷巧鞘翘切茄勤芹擎区颧鹊惹戎茸蓉荣茹蕊若萨散莎苫芍甚式世蔬薯斯苏蒜蓑苔萄藤苇萎蔚卧巫芜昔熙匣项巷萧鞋邪薪芯蓄靴薛鸦芽牙雅燕尧药医颐艺茵荫英莹萤营荧芋苑蕴匝葬藻蘸蔗斟蒸芝著茁",
            "B阿隘陛陈承耻出除聪耽陡队堕耳防附隔耿孤孩函际降阶聚孔联聊辽了陵隆陇陋陆孟陌聂陪聘取娶孺阮陕隋随隧祟孙陶陀卫隙险陷限逊阳耶也阴隐隅院陨障阵职坠孜子阻",
            "C巴驳参叉骋驰怠邓叠对观骇欢鸡艰骄劲颈驹骏垒驴骡骆马矛牟难能骗骑驱劝柔叁桑骚圣驶双台通驮驼戏熊驯验矣恿勇又予预豫驭允蚤骤驻",
            "D碍耙百邦帮磅碑悲辈奔泵布厕碴厂辰成厨础春唇蠢磁存磋达大碘碉碟夺厄而矾非奋丰奉感耕龚辜古故顾硅夯耗厚胡磺灰慧碱硷礁兢韭厩砍磕克夸矿盔奎磊厘厉励砾历磷硫龙聋垄碌码迈面耐奈碾耪裴砰硼碰砒破戚奇契砌牵秦犬确辱三砂奢砷盛石寿戍耍爽硕肆碎泰太态碳套厅碗万威戊硒矽袭厦夏咸厢硝雄戌压研奄艳厌砚雁页硬尤有友右郁原愿耘砸在丈砧砖鬃奏左",
            "E爱胺肮膀胞豹膘脖膊采彩豺肠脆胆肚肪肥肺肤服脯腑腹肝肛胳股貉肌及胶脚爵胯腊肋脸脉貌觅膜乃脑腻脓胖胚膨朋鹏脾脐腔且乳腮膳胜受甩舜胎膛腾腆腿脱妥腕膝县腺胁腥胸须悬腰遥舀腋胰臆盈臃用月孕脏胀肢脂肿肘逐助",
            "F埃坝霸雹博勃埠裁才场超朝趁城赤翅矗寸戴堤地颠动都堵堆墩垛二坊坟封夫赴干赶埂垢鼓规圭过韩翰壕郝赫壶坏卉魂霍击圾吉嘉教截劫进井境救均刊堪坎考坷壳坑垮块款亏坤垃老雷霖零露埋卖霉南霓培彭坯霹坪坡埔起乾墙求趋趣去却壤韧丧墒赦声十示士霜寺索塌塔坍坛坦塘趟替填土顽韦违未斡无坞雾喜霞献霄孝协幸墟需雪盐堰壹雨域元垣袁远越云运栽哉载增赵者真震支直址志煮专走",
            "G敖熬斑班甭逼碧表丙玻不蚕残曹刺歹带殆到靛豆逗毒顿恶珐否敷甫副更瑰瑚互画环还惠棘夹颊歼柬晋静玖开来赖琅理吏丽璃两列裂烈琳玲琉玛麦玫灭末囊弄琶琵平妻琴青琼球融瑞瑟珊事殊束死素速琐天吞屯瓦歪豌玩王吾武五下现刑型形邢殉亚焉严殃瑶一夷迂于盂与玉再遭枣责盏珍臻整正政殖至致珠赘琢",
            "H彪卜步睬餐柴齿瞅雌此瞪点盯鼎督睹虎睫睛旧具卡肯眶龄卢颅卤虏虑瞒眯眠瞄目睦虐盼皮频颇歧瞧龋上叔睡瞬眺瞳凸瞎些虚眩眼虞眨瞻占战贞睁止瞩卓桌紫",
            "I澳濒滨波渤泊沧测尝常敞潮澈尘沉澄池滁淳淬淡当党滴涤滇淀洞渡洱法泛沸汾浮涪溉港沟沽灌光滚海涵汗汉浩河涸鸿洪湖沪滑淮涣辉汇浑混活激汲脊济尖渐溅涧江浇洁津浸酒举沮觉浚渴溃澜滥浪涝泪漓沥涟梁粱潦劣淋溜流漏潞滤滦沦洛满漫没泌渺沫漠淖泥溺涅泞浓沤湃派潘泡沛澎漂泼婆浦瀑漆柒沏汽泣洽潜浅沁清泅渠雀染溶汝润洒涩沙汕赏尚裳少涉深沈渗省湿淑漱水溯汰滩潭汤堂棠淌烫涛滔逃淘涕添汀涂湍洼湾汪潍渭温涡沃污溪汐洗涎湘削消淆小肖泄泻兴汹学汛涯淹沿演洋漾耀液沂溢淫泳涌油游淤渝渔誉浴渊源澡泽渣沾湛漳掌涨沼兆浙汁滞治洲注浊滋淄滓渍",
            "J暗昂蚌暴蝉昌畅晨匙虫旦电蝶蛾遏蜂蛤蛊归果旱虹蝴蝗晃蛔晦监坚鉴紧晶景颗旷昆蜡览里量晾临螺蚂曼冒昧盟冕明螟暖曝晴蛆日蠕晒晌蛇申肾师时是暑曙竖墅帅剔题蜕蛙晚旺蚊蜗晤晰虾暇贤显晓歇蝎星蚜蜒野曳蚁易蝇影映蛹愚遇曰晕早昭照蜘蛛蛀最昨",
            "K啊哎唉叭吧跋蹦鄙别哺踩蹭唱嘲吵呈逞吃踌躇川喘串吹蹿呆蹈蹬叼吊跌叮吨蹲哆跺鄂啡吠吩咐噶嘎跟咕剐跪贵哈喊嚎号呵喝嘿哼哄喉吼呼唬哗患唤践嚼叫咀距踞鹃喀咖咯咳啃吭口哭跨喇啦哩另咙路吕骂嘛吗鸣哪呐呢啮哦呕啪趴咆跑呸喷啤品器遣呛嚷嗓啥哨呻史嗜噬吮顺嘶嗣嗽虽唆蹋踏叹踢蹄啼嚏跳听吐唾哇唯味喂吻嗡呜吴嘻吸吓响哮嚣啸兄嗅嘘喧勋呀哑咽唁咬噎叶遗邑吟哟踊咏吁喻员跃郧咱躁噪喳咋吱趾只中盅忠咒嘱啄踪足嘴",
            "L罢办边车畴囤恩罚辐辅固轨辊国贺黑轰回畸辑加甲架驾轿较界困累力连辆略轮罗逻皿墨默男畔毗圃畦黔堑轻囚圈软输署蜀思四田图团围畏胃辖轩鸭因辕园圆暂轧斩辗罩辙置轴转罪",
            "M岸盎凹败贝崩贬财册崇幢赐崔丹迪典雕赌朵剁峨帆凡贩峰风凤幅赋冈刚岗购骨骸凰幌贿几贱见巾峻凯岿岭赂帽内帕赔崎岂嵌峭曲冉肉山删赡赊赎髓岁炭贴帖同彤网巍峡崖岩央鸯屹婴由邮屿峪赃则贼赠崭帐账帧帜峙周贮赚",
            "N懊必辟壁臂避怖惭惨层忱迟尺丑戳翠惮蛋导悼翟惦殿刁懂恫惰发飞愤改敢怪惯憨憾悍恨恒怀慌惶恍恢悔己悸忌届尽惊居局惧剧慨慷快愧懒怜戮履屡买慢忙眉民悯恼尼尿懦怕劈屁譬屏恰悄怯情屈慑慎尸虱屎恃收疏书属刷司巳惕屉恬屠臀惋惟尾尉慰屋悟惜犀习懈屑忻心惺性恤迅已乙以忆异翼翌忧愉羽悦憎展怔昼",
            "O爆焙炳灿糙炒炽炊粗粹灯断烦粉粪烽糕焊烘糊焕煌烩火烬精粳炯炬糠炕烤烂烙类粒炼粮燎料娄炉煤迷米糯炮粕炔燃熔煽烧数烁糖烃烷熄烯烟炎焰业糟凿灶燥炸粘烛灼籽",
            "P安案袄宝被宾补察衬宠初穿窗窜祷定额福袱富割宫寡褂官冠害寒罕褐鹤宏宦豁祸寄寂家窖襟窘究军客空寇窟裤宽窥牢礼帘寥窿禄裸寐蜜密幂寞宁农袍祈祁窍窃寝穷裙容冗褥塞赛衫社神审实室视守宋宿它袒突褪袜完宛窝宪祥宵写袖宣穴宴窑宜寅宇寓裕冤灾宰宅窄寨之窒宙祝字宗祖",
            "Q镑包饱鲍钡狈饼钵铂猜馋铲猖钞锄雏触锤匆错岛狄甸钓钉锭兜独镀锻钝多饿儿尔饵钒犯饭锋孵负钙钢镐铬钩勾狗够馆逛龟锅狠猴忽狐猾昏饥急钾键饯铰狡角饺解金锦鲸镜久灸狙锯句钧狂馈狼乐镭狸鲤镰链镣猎鳞铃馏留鲁铝卵锣馒猫锚铆卯贸镁锰猛免勉铭名钠馁鸟镊镍狞钮刨铺钎铅钱钳欠锹钦卿然饶锐鳃色杀刹煞勺狮蚀饰氏饲锁獭锑铁铜兔鸵外危钨乌勿锡希夕铣狭锨鲜馅镶象销蟹锌猩凶匈锈旬铱逸银饮印迎铀犹鱼狱鸳猿怨钥匀铡詹锗针镇狰争炙钟皱猪铸锥邹钻",
            "R挨皑氨按翱捌扒拔把白摆拜搬扳扮拌抱报卑摈兵播拨搏帛捕擦操插搽拆搀掺抄扯撤掣撑持斥抽搐揣捶摧撮搓措挫搭打担掸氮挡捣的抵掂垫掉迭抖盾遁掇扼反返氛扶拂氟抚缸皋搞搁拱瓜挂拐罐鬼氦撼捍后护换皇挥挤技拣捡搅揭接捷斤近揪拘拒据捐撅攫抉掘揩看扛抗拷控抠扣挎魁捆括扩拉拦揽捞擂撩撂拎拢搂掳氯掠抡描抿摸抹拇氖挠拟拈年撵捻捏拧牛扭挪爬拍排乓抛抨捧批披撇拼乒魄迫扑气掐扦抢撬擒氢氰丘邱泉缺攘扰热扔揉撒搔扫擅捎摄失拾拭誓逝势手授抒摔拴撕搜擞损所挞抬摊探搪掏提挑挺捅投推拖托拓挖挽皖挝握捂舞掀挟携卸欣押掩扬氧邀摇掖揖抑殷拥援岳攒皂择扎摘招找折哲蛰振挣拯执指挚掷制质朱拄抓爪拽撰撞捉拙揍",
            "S柏板梆榜棒杯本标彬柄材槽查郴橙酬橱楚椽椿醇醋村档丁顶栋杜樊酚焚枫覆概杆柑杠哥歌格根梗构棺桂柜棍酣杭核横槐桓机极枷贾检槛椒酵桔杰禁楷柯棵可枯酷框婪栏榔酪棱楞李栗林榴柳楼麓枚梅酶檬梦醚棉模木酿柠攀配棚飘瓢票朴栖棋枪橇桥权醛榷森杉梢柿枢梳术述树栓松酥粟酸梭酞檀桃梯桐酮桶椭枉桅梧析西檄相想橡校楔械醒杏朽酗杨样要椰椅樱酉榆酝札栅榨栈樟杖甄枕枝植株柱桩椎酌棕醉柞",
            "T矮奥笆稗般版备惫笨鼻笔彼币秉箔舶簿舱策长彻称乘程惩秤稠愁筹臭处船垂辞囱簇篡答待稻德得等敌笛第丢冬犊短躲舵鹅筏乏番翻繁逢符复竿秆篙稿告各躬箍刮乖管航禾和很衡乎徊簧徽秽稽积箕籍季稼笺简箭舰矫秸街筋径咎矩靠科筷筐篮梨犁黎篱利笼篓律乱箩毛么每秘秒敏牡牧穆牌徘盘磐篷篇片乞迄千迁签乔秋躯壬入筛稍舌射身生甥牲升剩矢适释黍税私艘算穗笋毯躺特甜舔条廷艇筒透秃徒颓往微委魏稳我午物务牺稀息悉系先衔舷香箱向笑衅行秀徐选血熏循衙延衍秧移役釉禹御粤赞造怎乍毡征知智秩稚种重舟竹筑篆自租纂",
            "U癌疤瓣半北背迸痹闭敝弊辨辩辫鳖憋瘪冰病并部差产阐痴冲疮闯疵慈瓷次凑瘁瘩单郸道盗帝弟递奠凋冻斗痘端兑阀疯冯盖赣羔疙阁羹关闺阂痕痪豢疾冀间煎兼剪减姜将浆桨奖酱交郊竭疥痉靖竟竞净疚疽眷卷决竣况阔辣阑兰冷痢立凉疗凛羚凌瘤六美门闷闽闹逆凝疟判叛旁疲痞瞥瓶剖普凄前歉羌亲酋痊拳券瘸闰闪善商韶首瘦兽朔送塑遂瘫痰疼誊剃童痛头瘟闻问闲羡翔效辛新羞癣丫阉颜阎彦疡羊痒养冶疫意毅益音痈阅韵曾闸站章彰瘴疹症郑痔装妆壮状准着兹咨资姿总尊遵",
            "V剥巢逮刀嫡妒娥妨妇姑好毁婚姬即嫉既妓嫁奸建娇剿姐九臼舅娟君郡垦恳姥隶灵录妈媒妹媚娩妙姆那娜奶嫩妮娘奴努怒女群忍刃妊如嫂邵娠婶始鼠恕肃她迢退娃丸婉媳嫌姓旭絮婿寻巡妖姚姨姻尹娱杂召帚",
            "W俺傲八爸佰颁伴傍保堡倍便伯仓侧岔偿倡侈仇储传创从丛促催傣代贷袋但倒登凳低佃爹侗段俄伐仿分份忿佛伏俘俯釜斧傅付阜父鸽个供公估谷癸刽含何合盒侯候华化会伙货集伎祭佳假价俭件健剑僵焦侥借介今仅俱倦倔俊侩傀佬儡傈例俐俩敛僚邻赁伶领令侣伦仑们命拿倪你念您偶佩盆僻偏贫凭仆企仟侨俏侵禽倾全仁人任仍儒伞僧傻伤舍伸什食使仕侍售舒伺似耸怂颂俗僳他贪倘体停偷途伟伪位翁瓮伍侮侠仙像斜信休修叙佯仰爷依伊仪倚亿佣优悠佑舆余俞逾愈欲债仗侦值侄仲众住追仔佐做作坐",
            "X绊绑绷比毕毙毖编缠弛绸纯绰弹缔缎纺费纷缝弗缚纲给弓贯弘红弧缓幻绘绩缉级继纪缄疆缴绞皆结经纠绢绝缆练缕绿纶络弥绵缅母纳纽强顷绕纫绒弱纱缮绍绅绳丝绥缩绦统维纬纹毋细纤弦线乡绣绪续绚疑彝肄绎引缨颖幽幼缘约绽张织旨纸终粥缀综纵组",
            "Y哀谤褒庇扁变卞遍斌诧谗颤诚充床词诞底店调谍订读度敦讹方房访放诽废讽府腐讣该高膏庚雇广诡郭裹亥豪毫亨户话谎讳诲迹讥剂计记肩讲诫谨京就诀康亢刻课库廓谰廊郎朗离廉恋良亮谅廖吝刘庐鹿旅率峦挛孪论麻蛮谩盲氓靡糜谜庙谬磨摩魔谋亩诺庞烹评谱齐旗启弃讫谦谴敲请庆瓤让认扇设施诗识市试孰熟庶衰谁说讼诵诉谭谈唐讨亭庭弯亡望忘妄为谓文紊诬误席襄详享谐谢许序畜旋玄询训讯讶言谚谣夜衣亦裔义诣议谊译鹰应赢庸雍永诱语育诈斋肇遮这诊证衷州诌诸诛主庄谆卒族诅座"
        };

        /// <summary>
        /// Public shared field with no initialiser, so it stays null until some caller assigns it.
        /// </summary>
        public static string JYK_DIV_CDE;

        #endregion
        #region  各类代码初始化及使用
        /// <summary>
        /// 标本类型
        /// </summary>
        public static string XSYB { get { return "2"; } }
        /// <summary>
        /// Each code property returns a fixed literal on every read and cannot be set. Values
        /// repeat across groups (SP, PRICE_TYPE_YP and JiaLei all return "1"), so a value is only
        /// meaningful within its own group of properties.
        /// </summary>
        public static string NB { get { return "3"; } }
        public static string HZYB { get { return "5"; } }
        public static string HTB { get { return "4"; } }
        public static string MZ { get { return "O"; } }
        public static string ZY { get { return "I"; } }
        public static string YB_JOINT { get { return "Y"; } }
        public static string YB_UN_JOINT { get { return "N"; } }
        public static string PRICE_TYPE_YP { get { return "1"; } }
        public static string PRICE_TYPE_ZY { get { return "5"; } }
        public static string PRICE_TYPE_CZ { get { return "3"; } }
        public static string PRICE_TYPE_FY { get { return "4"; } }
        public static string PRICE_TYPE_CL { get { return "2"; } }
        public static string SP { get { return "1"; } }
        public static string UN_SP { get { return "0"; } }
        public static string JiaLei { get { return "1"; } }
        public static string YiLei { get { return "2"; } }
        public static string BingLei { get { return "3"; } }
        public static string XSYB_TSBBZ { get { return "1"; } }//医保未审核
        /// <summary>
        /// These three return decimal and the XSYB_ codes below return int, so comparisons must use
        /// matching numeric types.
        /// </summary>
        public static decimal HZYB_Source_GHJS { get { return 1; } }
        public static decimal HZYB_Source_MZJS { get { return 2; } }
        public static decimal HZYB_Source_ZYJS { get { return 3; } }
        /// <summary>
        /// Fixed integer codes from 23 to 40; 27, 29 and 34 are not used by any property here.
        /// </summary>
        public static int XSYB_SQJYH { get { return 23; } }
        public static int XSYB_JESBDJKJS { get { return 24; } }
        public static int XSYB_SFYZ { get { return 25; } }
        public static int XSYB_ZHQC { get { return 26; } }
        public static int XSYB_MZGH { get { return 28; } }
        public static int XSYB_MZJS { get { return 30; } }
        public static int XSYB_MZTF { get { return 31; } }
        public static int XSYB_ZYDJ { get { return 32; } }
        public static int XSYB_ZYMXJZ { get { return 33; } }
        public static int XSYB_CYBL { get { return 35; } }
        public static int XSYB_CYJS { get { return 36; } }
        public static int XSYB_CYTF { get { return 37; } }
        public static int XSYB_ZYXXBD { get { return 38; } }
        public static int XSYB_YBZZF { get { return 39; } }
        public static int XSYB_QXZYDJ { get { return 40; } }
        #endregion

        #region 处理INI文件相关内容

        /// <summary>
        /// Returns def when the section or key is missing from the file; the wrapper takes the file
        /// name first while the API takes it last, so the arguments are reordered.
        /// </summary>
        public static int ReadInt(string FFileName, string section, string key, int def)
        {
            return GetPrivateProfileInt(section, key, def, FFileName);
        }

        /// <summary>
        /// Reads into a 1024-character buffer, so a stored value longer than 1023 characters comes
        /// back cut short; a missing key yields def.
        /// </summary>
        public static string ReadString(string FFileName, string section, string key, string def)
        {
            StringBuilder temp = new StringBuilder(1024);
            // The count of copied characters returned by the API is ignored; the buffer content is
            // the result.
            GetPrivateProfileString(section, key, def, temp, 1024, FFileName);
            return temp.ToString();
        }

        /// <summary>
        /// Stores the integer as its ToString text, which ReadInt or ReadString can read back; the
        /// boolean result of the write is not passed on.
        /// </summary>
        public static void WriteInt(string FFileName, string section, string key, int iVal)
        {
            WritePrivateProfileString(section, key, iVal.ToString(), FFileName);
        }

        /// <summary>
        /// Writes strVal as given into the section, creating the file, section or key when absent;
        /// no result is returned.
        /// </summary>
        public static void WriteString(string FFileName, string section, string key, string strVal)
        {
            WritePrivateProfileString(section, key, strVal, FFileName);
        }

        /// <summary>
        /// 删除某个Key
        /// </summary>
        /// <param name="FFileName"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static void DelKey(string FFileName, string section, string key)
        {
            // A null value makes WritePrivateProfileString remove the key instead of writing it.
            WritePrivateProfileString(section, key, null, FFileName);
        }

        /// <summary>
        /// 删除某个Section
        /// </summary>
        /// <param name="FFileName"></param>
        /// <param name="section"></param>
        public static void DelSection(string FFileName, string section)
        {
            // A null key removes the whole section with all of its keys.
            WritePrivateProfileString(section, null, null, FFileName);
        }

        #endregion

        #region　读取目标的二进制码在内存中。
        /// <summary>
        /// 读取目标的二进制码在内存中。
        /// </summary>
        /// <param name="aPath">路径</param>
        /// <param name="aFileName">要读取的文件名</param>
        /// <returns>返回该文件的二进制码</returns>
        public static byte[] ReadFile(string aPath, string aFileName)//读取二进制数据
        {
            string strPath;
            // An empty aPath means aFileName is used exactly as passed; a null aPath throws at
            // Length.
            if (aPath.Length == 0)
            {
                strPath = aFileName;
            }
            else
            {
                // Joined with one backslash, e.g. "C:\data" and "a.bin" give "C:\data\a.bin".
                strPath = aPath + "\\" + aFileName;
            }

            // Opened read-only; a missing file or a bad path throws to the caller, because nothing
            // in this method catches.
            System.IO.FileStream fstr = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);//打开文件流
            System.IO.BinaryReader Rstr = new System.IO.BinaryReader(fstr);//打开二进制读取器
            // The array is sized to the whole file length, so the entire file is held in memory at
            // once.
            byte[] btData = new byte[fstr.Length];
            // Reads one byte per iteration until the length taken when the stream opened.
            for (int iLp = 0; iLp < fstr.Length; iLp++)
            {
                btData[iLp] = Rstr.ReadByte();//循环读取每个字节
            }
            // The reader is closed before the stream it wraps.
            Rstr.Close();//关闭读取器
            fstr.Close();//关闭文件流
            return btData;
        }
        #endregion

        #region 以二进制码写入文件。
        /// <summary>
        /// Writes bFile to aFileName, replacing any existing file because of FileMode.Create, and
        /// reports the outcome as the text "成功" or "失败" instead of throwing.
        /// </summary>
        public static string WriteFile(string aFileName, byte[] bFile)//写二进制数据
        {
            try
            {
                using FileStream fstr = new FileStream(aFileName, FileMode.Create);
                using BinaryWriter Bstr = new BinaryWriter(fstr);
                // Writes byte by byte; a null bFile throws here and ends up as the "失败" result.
                for (int iLp = 0; iLp < bFile.Length; iLp++)
                {
                    Bstr.Write(bFile[iLp]);
                }
                // These explicit Close calls end the writes early; the using declarations dispose
                // both objects again when the try block exits.
                Bstr.Close();
                fstr.Close();
                return "成功";
            }
            catch
            {
                // Every exception, from a bad path to denied access, is swallowed and turned into
                // this result string.
                return "失败";
            }

        }
        #endregion

        #region　ErrorLog、写文本文件

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="sErrorString"></param>
        public static void ErrorLog(string sErrorString)
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            // The log file PES_ErrorLog.txt is kept under the application's base directory.
            string sPath = path + @"\PES_ErrorLog.txt";

            FileStream Fs = null;
            // Appends when the file exists and creates it otherwise; either way new text goes
            // after any existing content.
            if (File.Exists(sPath))
            {
                Fs = File.Open(sPath, FileMode.Append);
            }
            else
            {
                Fs = File.Create(sPath);
            }
            StreamWriter S = new StreamWriter(Fs);
            // Each entry is a blank line, the local time followed by a colon, then the message and
            // an extra blank line.
            S.WriteLine("\r\n" + DateTime.Now.ToString() + " : \r\n ");
            S.WriteLine(sErrorString + "\r\n");
            // Closing the writer flushes its buffer before the underlying stream is closed.
            S.Close();
            Fs.Close();
        }

        /// <summary>
        /// 写文本内容到指定文件中
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="sTextMemo"></param>
        public static void SaveText(string sPath, string sTextMemo)
        {
            // Same append-or-create pattern as ErrorLog but at the caller's path and with no
            // timestamp; each call adds the text followed by a blank line.
            FileStream Fs = null;
            if (File.Exists(sPath))
            {
                Fs = File.Open(sPath, FileMode.Append);
            }
            else
            {
                Fs = File.Create(sPath);
            }
            StreamWriter S = new StreamWriter(Fs);
            S.WriteLine(sTextMemo + "\r\n");
            S.Close();
            Fs.Close();
        }



        #endregion

        #region 处理字符串，比如加密解密，处理null数据，拼音首字母，拆分字符串、日期等等

        public static string DecryptString(string str)
        {
            // A new CryptionData is built from PublicKey on every call; EncryptString uses the
            // same key, so text encrypted there is meant to decrypt here.
            CryptionData cd = new CryptionData(PublicKey);
            return cd.DecryptionStringdata(str);
        }

        public static string EncryptString(string str)
        {
            // Mirror of DecryptString, built on the same PublicKey.
            CryptionData cd = new CryptionData(PublicKey);
            return cd.EncryptionStringData(str);
        }

        /// <summary>
        /// SQL文本中的单引号转义
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string SqlValue(string sValue)
        {
            // Null passes through unchanged; otherwise each single quote is doubled so the value
            // can sit inside a '...' SQL literal, e.g. it's becomes it''s.
            if (sValue == null)
            {
                return null;
            }
            return sValue.Replace("'", "''");
        }

        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static string GetCellData(DataTable dataTable, int iRows, string ColumnName, string def_value)
        {
            // Any failure, such as a row index out of range, an unknown column or a null table,
            // returns def_value; a DBNull cell does not fail but reads as an empty string.
            string sGetValue = "";
            try
            {
                sGetValue = dataTable.Rows[iRows][ColumnName].ToString();
            }
            catch (Exception)
            {
                sGetValue = def_value;
            }
            return sGetValue;
        }
        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static double GetCellData(DataTable dataTable, int iRows, string ColumnName, double def_value)
        {
            double sGetValue = 0;
            try
            {
                sGetValue = Convert.ToDouble(dataTable.Rows[iRows][ColumnName].ToString());
            }
            catch (Exception)
            {
                sGetValue = def_value;
            }
            return sGetValue;
        }
        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static decimal GetCellData(DataTable dataTable, int iRows, string ColumnName, decimal def_value)
        {
            // Same rules as the double overload, but the text is converted to decimal, which keeps
            // the decimal digits exactly.
            decimal sGetValue = 0;
            try
            {
                sGetValue = Convert.ToDecimal(dataTable.Rows[iRows][ColumnName].ToString());
            }
            catch (Exception)
            {
                sGetValue = def_value;
            }
            return sGetValue;
        }
        /// <summary>
        /// 取得数据中的单元格内容（错误时为空）
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iRows"></param>
        /// <param name="ColumnName"></param>
        /// <param name="def_value"></param>
        /// <returns></returns>
        public static DateTime? GetCellData(DataTable dataTable, int iRows, string ColumnName, DateTime? def_value)
        {
            // The cell is turned into text and parsed back with Convert.ToDateTime, so the result
            // depends on the current culture's date format; empty or unparsable cells give
            // def_value, which may itself be null.
            DateTime? dtGetValue = null;
            try
            {
                dtGetValue = Convert.ToDateTime(dataTable.Rows[iRows][ColumnName].ToString());
            }
            catch (Exception)
            {
                dtGetValue = def_value;
            }
            return dtGetValue;
        }


        /// <summary>
        /// Builds at most six upper-case letters. ASCII letters are upper-cased, characters from
        /// 0x4E00 to 0x9FA5 are replaced by the leading letter of their row in strChineseCharList,
        /// and everything else, including digits, spaces and characters found in no row, is
        /// dropped. Null or empty input comes back unchanged.
        /// </summary>
        public static string GetChineseSpell(string strText)
        {
            if (strText == null || strText.Length == 0) return strText;
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                    sb.Append(char.ToUpper(c));
                else if (c >= 0x4E00 && c <= 0x9FA5)
                {
                    // Scans every row for each character; IndexOf > 0 skips position 0, where the
                    // row's letter is stored.
                    foreach (string s in strChineseCharList)
                    {
                        if (s.IndexOf(c) > 0)
                        {
                            sb.Append(s[0]);
                            break;
                        }
                    }
                }
            }

            string sRet = sb.ToString();
            // Example: 张三abcde gives Z, S, A, B, C, D, E, which is then cut to ZSABCD.
            if (sRet.Length > 6)
            {
                sRet = sRet.Substring(0, 6);
            }

            return sRet;
        }

        /// <summary>
        /// Same algorithm and six-letter cut as GetChineseSpell, but the characters are looked up
        /// in strWuBiCharList, so the same text can give different letters.
        /// </summary>
        public static string GetWBCode(string strText)
        {
            if (strText == null || strText.Length == 0) return strText;
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                    sb.Append(char.ToUpper(c));
                else if (c >= 0x4E00 && c <= 0x9FA5)
                {
                    foreach (string s in strWuBiCharList)
                    {
                        if (s.IndexOf(c) > 0)
                        {
                            sb.Append(s[0]);
                            break;
                        }
                    }
                }
            }

            string sRet = sb.ToString();
            if (sRet.Length > 6)
            {
                sRet = sRet.Substring(0, 6);
            }

            return sRet;
        }

        public static int GetStringByte(string sString)
        {
            // Counts bytes under Encoding.Default, so the result depends on the runtime's default
            // encoding; a null string throws.
            Byte[] bytestr = System.Text.Encoding.Default.GetBytes(sString);
            return bytestr.Length;
        }

        public static string GetFixLengthString(string sString, int iByteStart, int iByteLength)
        {
            // Cuts a substring by byte positions, counting a character with code 1 to 128 as one
            // byte and every other character, including code 0, as two. Characters are skipped
            // until the running count reaches iByteStart, then taken while the taken bytes stay
            // within iByteLength.
            int iCount = 0;
            string sReturnString = "";
            int iByteCount = 0;
            for (int i = 0; i < sString.Length; i++)
            {
                // Skipping phase: a two-byte character can push iCount past iByteStart, so a start
                // that falls inside such a character begins at the character after it.
                if (iCount < iByteStart)
                {
                    if (Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) > 0 && Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) <= 128)
                    {
                        iCount += 1;
                    }
                    else
                    {
                        iCount += 2;
                    }
                }
                else
                {
                    // Example: "ab中c" with start 1 and length 3: a is skipped (count 1), b is
                    // taken (1 byte), 中 is taken (3 bytes), then c meets the limit and "b中" is
                    // returned.
                    if (iByteLength <= iByteCount)
                    {
                        return sReturnString;
                    }
                    if (Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) > 0 && Convert.ToInt32(Convert.ToChar(sString.Substring(i, 1))) <= 128)
                    {
                        iCount += 1;
                        iByteCount += 1;
                    }
                    else
                    {
                        // A two-byte character is never split: with one byte of room left, 中 is
                        // not added and the result ends there.
                        if ((iByteCount + 2) > iByteLength)
                        {
                            return sReturnString;
                        }
                        iCount += 2;
                        iByteCount += 2;
                    }
                    sReturnString += sString.Substring(i, 1);
                }
            }
            return sReturnString;
        }


        public static string NVL(string sInputValue, string sEqualValue, string sReturnValue)
        {
            // Ordinal string equality, and two nulls also count as equal; otherwise the input is
            // returned unchanged.
            if (sInputValue == sEqualValue)
            {
                return sReturnValue;
            }
            else
                return sInputValue;
        }

        public static string NVL(string sInputValue, string sReturnValue)
        {
            // Null or empty input gives sReturnValue; text made only of spaces is kept as it is.
            if (string.IsNullOrEmpty(sInputValue))
            {
                return sReturnValue;
            }
            else
                return sInputValue;
        }

        public static int GetSpanDays(DateTime StartDate, DateTime EndDate)
        {
            // TimeSpan.Days truncates toward zero before Abs, so the order of the dates does not
            // matter: 12:00 on day 1 to 10:00 on day 3 is 1 day 22 hours and gives 1.
            return Math.Abs((EndDate - StartDate).Days);
        }

        public static List<string> getSplit(string inputs, string flg)
        {
            // Splits on the whole flg string, not its single characters, and drops empty pieces,
            // e.g. "a,,b," with "," gives [a, b]; a null inputs throws and the exception is
            // rethrown to the caller.
            List<string> dd = new List<string>();
            string[] abc = { flg };
            string[] gg;
            try
            {
                gg = inputs.Split(abc, StringSplitOptions.None);
            }
            catch (System.Exception E)
            {
                throw E;
            }
            for (int i = 0; i < gg.Length; i++)
            {
                if (!string.IsNullOrEmpty(gg[i]))
                {
                    dd.Add(gg[i]);
                }
            }
            return dd;
        }
        /// <summary>
        /// 取最大值
        /// </summary>
        /// <param name="sTableName"></param>
        /// <param name="sColumnName"></param>
        /// <returns></returns>
        public static double GetMaxId(string sTableName, string sColumnName)
        {
            double double_Return = 0;
            // The GETMAXID procedure takes the table and column names as inputs; the third slot is
            // the numeric out parameter whose value is read after the call.
            OracleDB.ProceduceParaType[] ProceParaType = new OracleDB.ProceduceParaType[3];
            ProceParaType[0].OBJ = sTableName;
            ProceParaType[0].DataType = Varchar2;
            ProceParaType[0].InOut = In;
            ProceParaType[1].OBJ = sColumnName;
            ProceParaType[1].DataType = Varchar2;
            ProceParaType[1].InOut = In;
            ProceParaType[2].OBJ = double_Return;
            ProceParaType[2].DataType = Number;
            ProceParaType[2].InOut = Out;
            object objthrowvalue = null;
            try
            {
                // Any failure is wrapped in an ExceptionError with a fixed message and thrown, so
                // callers catch that type.
                PublicDataBase._HisConn.ExecuteProcedure("", "YB", "GETMAXID", ref ProceParaType, ref objthrowvalue);
            }
            catch (Exception E)
            {
                ExceptionError theError = new ExceptionError("取最大值失败.", E);
                throw theError;
            }
            double_Return = Convert.ToDouble(ProceParaType[2].OBJ.ToString());
            return double_Return;
        }

        /// <summary>
        /// 取得年龄
        /// </summary>
        /// <param name="brith">生日</param>
        /// <param name="date">计算时间</param>
        /// <param name="type">是否精确</param>
        /// <returns></returns>
        public static string GetAge(DateTime brith, DateTime date, string type)
        {
            string Age = "";
            // Passes the birth date, the reference date and the type flag to the AGE procedure;
            // the fourth slot uses the ReturnValue direction and the age text is read from
            // objthrowvalue, not from the array.
            OracleDB.ProceduceParaType[] ProceParaType = new OracleDB.ProceduceParaType[4];
            ProceParaType[0].OBJ = brith;
            ProceParaType[0].DataType = Date;
            ProceParaType[0].InOut = In;
            ProceParaType[1].OBJ = date;
            ProceParaType[1].DataType = Date;
            ProceParaType[1].InOut = In;
            ProceParaType[2].OBJ = type;
            ProceParaType[2].DataType = Varchar2;
            ProceParaType[2].InOut = In;
            ProceParaType[3].DataType = Varchar2;
            ProceParaType[3].InOut = ReturnValue;

            object objthrowvalue = null;

            // Exceptions from the call are not caught here, so they reach the caller directly.
            PublicDataBase._HisConn.ExecuteProcedure("HIS", "", "AGE", ref ProceParaType, ref objthrowvalue);
            Age = objthrowvalue.ToString() + Age;
            return Age;
        }

        public static string GetSysDate(string sFormat)
        {
            string sDate = "-1";
            // The database formats its own current time with to_char, so the clock used is the
            // server's; sFormat is quote-escaped before going into the literal.
            string sSql = "select to_char(sysdate,'" + SqlValue(sFormat) + "') sDate from dual";
            DataSet dsSql = PublicDataBase._HisConn.ExecuteSelectCmd(sSql);
            // "-1" is returned only when no DataSet comes back; otherwise the single row from dual
            // is read.
            if (dsSql != null)
            {
                sDate = dsSql.Tables[0].Rows[0]["sDate"].ToString();
            }
            return sDate;
        }

        public static DateTime GetSysDate()
        {
            // Asks for a fixed 24-hour format to the second and parses it back with
            // Convert.ToDateTime in the current culture.
            return Convert.ToDateTime(GetSysDate("YYYY-MM-DD HH24:MI:SS"));
        }
        /// <summary>
        /// 取PS流水
        /// </summary>
        /// <param name="regseq"></param>
        /// <returns></returns>
        public static string getPsSeq(string regseq)
        {
            string seqno = "";
            // Calls GETPS_SEQMAXID with regseq and reads the generated value from the out slot at
            // index 1.
            OracleDB.ProceduceParaType[] ProceParaType = new OracleDB.ProceduceParaType[2];
            ProceParaType[0].OBJ = regseq;
            ProceParaType[0].DataType = Varchar2;
            ProceParaType[0].InOut = In;
            ProceParaType[1].OBJ = seqno;
            ProceParaType[1].DataType = Varchar2;
            ProceParaType[1].InOut = Out;

            object objthrowvalue = null;

            try
            {
                PublicDataBase._HisConn.ExecuteProcedure("", "", "GETPS_SEQMAXID", ref ProceParaType, ref objthrowvalue);
            }
            catch (System.Exception E)
            {
                // On failure the ExceptionError is constructed but not thrown; callers see only an
                // empty string.
                ExceptionError thError = new ExceptionError("执行记账过程失败" + seqno, E);
                return "";
            }
            seqno = ProceParaType[1].OBJ.ToString();
            // An empty out value is treated like a failure and also gives an empty string, so
            // callers must check for "".
            if (string.IsNullOrEmpty(seqno))
            {
                ExceptionError thError = new ExceptionError("执行记账过程失败" + seqno);
                return "";
            }
            return seqno;
        }


        /// <summary>
        /// 获得seq
        /// </summary>
        /// <param name="inputs"></param>
        /// <returns></returns>
        public static string getSeq(string inputs)
        {

            // Next Reg_Seq for today and the given division: Nvl(Max,0)+1 gives 1 when no ticket
            // exists yet, otherwise the highest existing value plus one.
            string str = "Select Nvl(Max(Reg_Seq),0)+1 Reg_Seq " +
                         "  From Reg_Ticket " +
                         " Where Reg_Dt='{0}' " +
                         " And Reg_Div_Cde='{1}' " +
                         "        ";
            string sReg_Seq = "-1";
            // Today's date comes from the local clock as ToShortDateString text, so it matches
            // Reg_Dt only in the form of the current culture's short date.
            str = string.Format(str,DateTime.Now.ToShortDateString(), SqlValue(inputs));
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            // An aggregate query without GROUP BY returns one row even when nothing matches, so
            // Rows[0] exists.
            sReg_Seq = ds.Tables[0].Rows[0]["Reg_Seq"].ToString();
            ds.Dispose();

            return sReg_Seq;
        }

        //获得次号时段
        public static string getApn(string type)
        {
            string str = "Select Apn_Cde, " +
                         "        Apn_Nm, " +
                         "        Strt_Tm, " +
                         "        End_Tm " +
                         "  From Reg_Interval " +
                         "  Order By Apn_Cde ";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);

            int date = -1;
            // Current server time as an integer of hours and minutes: the short time text with
            // colons removed, e.g. 14:05 becomes 1405; the parse needs a short time format made
            // only of digits and colons.
            date = int.Parse(GetSysDate().ToShortTimeString().Replace ( ":",""));
            string strStrt_Tm = "";
            string strEnd_Tm = "";
            string apn = "";
            // Every interval is checked with inclusive bounds and without a break, so if intervals
            // overlap the last match in Apn_Cde order wins; no match returns an empty string.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                strStrt_Tm = ds.Tables[0].Rows[i]["Strt_Tm"].ToString();
                strEnd_Tm = ds.Tables[0].Rows[i]["End_Tm"].ToString();
                if ( date >= int.Parse( strStrt_Tm) && date <= int.Parse( strEnd_Tm))
                {
                    // type "1" returns the interval code; any other value returns its name.
                    if (type == "1")
                    {
                        apn = ds.Tables[0].Rows[i]["Apn_Cde"].ToString();
                    }
                    else
                    {
                        apn = ds.Tables[0].Rows[i]["Apn_Nm"].ToString();
                    }
                }

            }
            return apn;
        }

        //性别
        public static string getSex(string sex, string type)
        {
            // type "1" turns a code into a name and any other type turns a name into a code. The
            // two directions are not symmetric: an unknown code gives "不限", while an unknown name
            // gives "4".
            if (type == "1")//转名称
            {
                if (sex == "1")
                {
                    return "男";
                }
                else if (sex == "2")
                {
                    return "女";
                }
                else
                {
                    return "不限";
                }
            }
            else
            {
                if (sex == "男")
                {
                    return "1";
                }
                else if (sex == "女")
                {
                    return "2";
                }
                else
                {
                    return "4";
                }
            }
        }


        public static string getResuType(string code, string type)
        {
            // Same two-way pattern as getSex: "1" maps 1 and 2 to names, other types map those
            // names back; unknown input gives "-请选择-" one way and "" the other.
            if (type == "1")//转名称
            {
                if (code == "1")
                {
                    return "数值类型";
                }
                else if (code == "2")
                {
                    return "文字类型";
                }
                else
                {
                    return "-请选择-";
                }
            }
            else
            {
                if (code == "数值类型")
                {
                    return "1";
                }
                else if (code == "文字类型")
                {
                    return "2";
                }
                else
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// 返回科室名称
        /// </summary>
        /// <param name="Div_Cde"></param>
        /// <returns></returns>
        public static string getDivNm(string Div_Cde)
        {
            // Delegates to getFieldVal, so an unknown code returns an empty string.
            return getFieldVal("DIV_NAME", "MST_DIV", "DIV_CODE", Div_Cde);
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <returns></returns>
        public static string getSysParm(string Inputs)
        {
            string di = "";
            try
            {
                // Parm_Cde is upper-cased on both sides, so the match ignores case; only the first
                // row's Parm_Val is used.
                string str = "Select Parm_Val From Sys_Parmset Where Upper(Parm_Cde)=Upper('" + SqlValue(Inputs) + "')";
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    di = ds.Tables[0].Rows[0]["Parm_Val"].ToString();
                }
            }
            catch (System.Exception E)
            {
                // The ExceptionError is only constructed; execution falls through and returns the
                // empty string.
                ExceptionError Errorth = new ExceptionError("取得系统参数失败！", E);
            }
            return di;
        }

        //是否需要审核
        public static bool isChkType(string Div_Cde)
        {
            bool chk = false;
            string str = "Select DIV_TYPE from Pes_Div_Set where Div_Cde='" + SqlValue(Div_Cde) + "'";
            try
            {
                DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
                if (ds.Tables[0].Rows.Count > 0)//设置是否需要核查
                {
                    string div_type = ds.Tables[0].Rows[0]["DIV_TYPE"].ToString();
                    // True only for DIV_TYPE "1" or "3"; a missing row or a failed query leaves
                    // the result false.
                    if (div_type == "1" || div_type == "3")
                    {
                        chk = true;
                    }
                }
            }
            catch (System.Exception E)
            {
                ExceptionError cE = new ExceptionError("查询是否要显示医技报告错误",E);
            }

            return chk;

        }

        //获取操作员姓名
        public static string getStafNm(string Inputs, string type)
        {
            // type "1" matches the input on USR_ID; any other type matches it on Staff_Code.
            if (type == "1")
            {
                return getFieldVal("STAFF_NAME", "MST_STAF", "USR_ID", Inputs);
            }
            else
            {
                return getFieldVal("STAFF_NAME", "MST_STAF", "Staff_Code", Inputs);
            }
        }

        /// <summary>
        /// 返回域的名字
        /// </summary>
        /// <param name="FFieldNm1"></param>
        /// <param name="TableNm2"></param>
        /// <param name="sFildNm3"></param>
        /// <param name="sFieldVal4"></param>
        /// <returns></returns>
        public static string getFieldVal(string FFieldNm1, string TableNm2, string sFildNm3, string sFieldVal4)
        {
            string di = "";
            // The field, table and key-column names are placed into the SQL text as given; only
            // the compared value is quote-escaped by SqlValue.
            string str = "Select " + FFieldNm1 + " from " + TableNm2 + " where " + sFildNm3 + "='" + SqlValue(sFieldVal4) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The value is read back from the column named FFieldNm1, so that argument has to
                // be a plain column name that comes out as the result column's label.
                di = ds.Tables[0].Rows[0][FFieldNm1].ToString();
            }
            ds.Dispose();
            return di;
        }

        /// <summary>
        /// 转化str不为null
        /// </summary>
        /// <returns></returns>
        public static string ShowStr(object inputs)
        {
            // Null becomes ""; anything else uses its own ToString, so DBNull.Value also gives "".
            if (inputs == null)
            {
                return "";
            }
            return inputs.ToString();
        }

        //获取体检项目名粗
        public static string getPeItemNm(string Pe_Item_Cde)
        {
            string di = "";
            // Returns the first ITEM_NM for the item code, or "" when the code is unknown.
            string str = "Select ITEM_NM from pes_mst_item where PE_ITEM_CDE='" + SqlValue(Pe_Item_Cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                di = ds.Tables[0].Rows[0]["ITEM_NM"].ToString();
            }
            ds.Dispose();
            return di;
        }

        /// <summary>
        /// 获取体检项目价格
        /// </summary>
        /// <param name="pe_item_cde"></param>
        /// <returns></returns>
        public static decimal getPeItemPrc(string pe_item_cde)
        {
            decimal price = 0;
            // nvl turns a null price into 0, and a missing item also returns 0, so callers cannot
            // tell the two cases apart.
            string str = "Select nvl(PE_ITEM_PRC,0) PE_ITEM_PRC from pes_mst_item where PE_ITEM_CDE='" + SqlValue(pe_item_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                price = Convert.ToDecimal(ds.Tables[0].Rows[0]["PE_ITEM_PRC"].ToString());

            }
            return price;
        }

        //获取性别名称
        public static string getSexNm(string sexCde)
        {
            // One-way code-to-name mapping; unknown codes give "未知", unlike getSex, which gives
            // "不限".
            if (sexCde == "1")
            {
                return "男";
            }
            else if (sexCde == "2")
            {
                return "女";
            }
            else
            {
                return "未知";
            }
        }

        //获取字典信息
        public static string getSysDictVal(string dictcde, string parent_id)
        {
            // The caller's parent_id is treated as a top-level dictionary code and swapped for its
            // Dict_Id; an unknown code becomes "", which Oracle compares as NULL, so it matches
            // nothing and the result is "".
            parent_id = GetSys_Dict_Id(parent_id);

            string re = "";
            string str = " Select Dict_Value " +
                         "   From Sys_Dict " +
                         "  Where Parent_Id='{0}' " +
                         "   And Dict_Cde='{1}' " +
                         "   And Acti_Flg='Y'";
            // Only active entries with Acti_Flg='Y' count, and the first matching row's Dict_Value
            // is returned.
            str = string.Format(str, SqlValue(parent_id), SqlValue(dictcde));
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                re = ds.Tables[0].Rows[0]["Dict_Value"].ToString();
            }
            ds.Dispose();
            return re;
        }

        //获取印象开立时分类名称
        public static string getDigNm(string dig_cde)
        {
            string dignm = "";
            // Returns the first ITEM_DIGNM for the code, or "" when none matches.
            string str = "Select  ITEM_DIGNM from PES_MST_ITEM_SUGG where ITEM_DIGCDE='" + SqlValue(dig_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                dignm = ds.Tables[0].Rows[0]["ITEM_DIGNM"].ToString();

            }
            return dignm;
        }

        //获得sys_dict的id
        public static string GetSys_Dict_Id(string sDict_Cde)
        {
            string sDict_Id;
            // Matches Dict_Cde case-insensitively among entries whose Parent_Id is '0'; a null
            // code throws at ToUpper. Returns the first row's Dict_Id or "".
            string sSql = "Select Dict_Id " +
                          "             From Sys_Dict " +
                          "             Where Upper(Dict_Cde)='" + SqlValue(sDict_Cde.ToUpper()) +
                          "'   And Upper(Parent_Id)='0'";
            DataSet dsSql = PublicDataBase._HisConn.ExecuteSelectCmd(sSql);
            if (dsSql.Tables[0].Rows.Count > 0)
            {
                sDict_Id = dsSql.Tables[0].Rows[0]["Dict_Id"].ToString();
                dsSql.Dispose();
                return sDict_Id;
            }
            else
            {
                return "";
            }
        }

        public static string getCmpnyNm(string cmpny_Id)
        {
            String CmpnyNm = "";
            // The registration is resolved to a company code with rownum<2, so at most one row is
            // used, and then that company's name is read; "" when either step finds nothing.
            string str = "Select CMPNY_NM from  PES_CMPNY_INFO where CMPNY_CDE=(Select Cmpny_Cde from PES_CMPNY_REGST_INFO where CMPNY_ID='" + SqlValue(cmpny_Id) + "' and rownum<2)";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                CmpnyNm = ds.Tables[0].Rows[0]["CMPNY_NM"].ToString();
            }
            ds.Dispose();
            return CmpnyNm;
        }

        public static string getCmpnyCde(string cmpny_Id)
        {
            String CmpnyCde = "";
            // Same registration lookup as getCmpnyNm without the name step; rownum<2 keeps it to
            // one row.
            string str = "Select Cmpny_Cde from PES_CMPNY_REGST_INFO where CMPNY_ID='" + SqlValue(cmpny_Id) + "' and rownum<2";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                CmpnyCde = ds.Tables[0].Rows[0]["Cmpny_Cde"].ToString();
            }
            ds.Dispose();
            return CmpnyCde;
        }

        public static void getAllPartNm(string regst_cde, string Rept_type, out string chk_dtl, out string chk_part)
        {
            // Both outputs start empty and stay empty when the registration has no rows of this
            // report type.
            chk_dtl = "";
            chk_part = "";
            string str = "Select (Select Dict_Value" +
                         "     From Sys_Dict" +
                         "    Where Parent_Id = '224'" +
                         "      And Dict_Cde = A.Rept_Type) Rept_Name, Chk_Dtl,Chk_Part, (Select Group_Nm" +
                         "     From Mst_Group" +
                         "    Where Group_Cde = (Select Group_Cde" +
                         "     From Mst_Order_Item" +
                         "    Where Item_Cde = A.Chk_Dtl)) Group_Nm" +
                         "     From Opd_Presc_2 A" +
                         "    Where Reg_Seq = '" + SqlValue(regst_cde) + "' and Rept_Type='" + SqlValue(Rept_type) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // chk_dtl starts with the first row's report name and a colon, then every
                // non-empty part follows with a trailing comma, e.g. parts P1 and P2 give
                // "Name:P1,P2,".
                chk_dtl = ds.Tables[0].Rows[0]["Rept_Name"].ToString() + ":";
            }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (ds.Tables[0].Rows[i]["Chk_Part"].ToString() != "")
                {
                    chk_dtl += ds.Tables[0].Rows[i]["Chk_Part"].ToString() + ",";
                }
                // chk_part collects group names the same way, with trailing commas and duplicates
                // kept.
                if (ds.Tables[0].Rows[i]["Group_Nm"].ToString() != "")
                {
                    chk_part += ds.Tables[0].Rows[i]["Group_Nm"].ToString() + ",";
                }

            }

        }

        /// <summary>
        /// 返回体检部位
        /// </summary>
        /// <param name="chkdtl"></param>
        /// <returns></returns>
        public static string getAllPartNm(string chkdtl)
        {
            // Each item code is resolved to its group name with getGroupCde; blank names are
            // skipped and repeats are kept once in first-seen order, e.g. groups G1, G2, G1 give
            // 'G1','G2'.
            List<string> gg = getSplit(chkdtl, ",");
            List<string> hh = new List<string>();

            for (int i = 0; i < gg.Count; i++)
            {
                if (!string.IsNullOrEmpty(gg[i]))
                {
                    string temp = "";
                    string tempNm = "";
                    getGroupCde(gg[i], out temp, out tempNm);
                    if (!string.IsNullOrEmpty(tempNm))
                    {
                        if (!hh.Contains(tempNm))
                        {
                            hh.Add(tempNm);
                        }
                    }
                }
            }

            return getListstr(hh, ",");
        }

        public static string getListstr(List<string> inList, string flg)
        {
            // Wraps each entry in single quotes and appends flg, then drops the last character;
            // with a one-character flg such as ",", [x, y] gives 'x','y', and an empty list gives
            // "".
            string te = "";
            for (int i = 0; i < inList.Count; i++)
            {
                te += "'" + inList[i] + "'"+flg;
            }
            if (!string.IsNullOrEmpty(te))
            {
                te = te.Substring(0, te.Length - 1);
            }
            return te;
        }

        //获取部位的名称
        public static void getGroupCde(string item_cde, out string groupCde, out string groupNm)
        {
            // Outputs stay empty when the item code has no row.
            groupCde = "";
            groupNm = "";
            // The group name subquery must match both Group_Cde and Ord_Type, so Group_Nm can be
            // empty even when the item and its group code are found.
            string str = " Select Group_Cde," +
                         "(Select Group_Nm" +
                         "    From Mst_Group" +
                         "   Where Group_Cde = A.Group_Cde" +
                         "     And Ord_Type = A.Item_Type) Group_Nm" +
                         "    From Mst_Order_Item A" +
                         "   Where Item_Cde='" + SqlValue(item_cde) + "'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                groupCde = ds.Tables[0].Rows[0]["Group_Cde"].ToString();
                groupNm = ds.Tables[0].Rows[0]["Group_Nm"].ToString();
            }
            ds.Dispose();

        }

        //是否到期
        public static bool judgeOutData(string regst_cde)
        {
            DateTime time = GetSysDate();
            // True only when the company registration linked to this customer registration has a
            // Stop_Dt before today's local date; a stop date of today still counts as not expired,
            // and no linked row gives false.
            string str = "select a.Stop_Dt from Pes_Cmpny_Regst_Info a,Pes_Cust_Regst b where b.Regst_Cde='" + SqlValue(regst_cde) + "' and a.Cmpny_Id=b.Cmpny_Id";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Stop_Dt is read as text and parsed with DateTime.Parse, so the parse follows the
                // current culture.
                time = DateTime.Parse(ds.Tables[0].Rows[0]["Stop_Dt"].ToString());
            }
            else
            {
                return false;
            }
            ds.Dispose();

            if (DateTime.Compare(time.Date, DateTime.Now.Date) >= 0)
            {
                return false;
            }

            return true;
        }

        //是否已经登记不允许删除和修改
        public static bool hasRegst(string regst_cde)
        {
            bool falg = false;
            // True when the registration exists with pe_stat above '1'; a missing registration
            // gives false.
            string str = "select pe_stat from pes_cust_regst where Regst_Cde='" + SqlValue(regst_cde) + "' and pe_stat> '1'";
            DataSet ds = PublicDataBase._HisConn.ExecuteSelectCmd(str);
            if (ds.Tables[0].Rows.Count > 0)
            {
                falg = true;
            }
            return falg;
        }

        #endregion

    }
}
