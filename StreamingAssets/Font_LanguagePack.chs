LanguagePack
Font12 =
Font14 =
Font24 =
Mat12 =
Mat14 =
Mat24 =
Font12Tex =
Font14Tex =
Font24Tex =
Item.Table = chs/Item.txt
Todo.Table = chs/Todo.txt
Msg.Table = chs/Msg.txt
Push.Table = chs/Push.txt
Pub.Table = chs/Pub.txt
