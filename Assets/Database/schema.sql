create table TableTimestamp (TableName varchar(140) primary key, Timestamp integer);
create table WriteData (Id integer primary key, Sid varchar(140), Cid varchar(140), Text varchar(140), Path varchar(140), Data blob, CreateTime integer);
create table DictCharacter (Id varchar(140) primary key, Bid varchar(140), Source varchar(200), Sort integer);
insert into DictCharacter (Id, Bid, Source, Sort) values
  ('1', '1', '人', 1),
  ('2', '1', '口', 2),
  ('3', '1', '大', 3),
  ('4', '1', '天', 4),
  ('5', '1', '日', 5),
  ('6', '1', '月', 6),
  ('7', '1', '山', 7),
  ('8', '1', '水', 8),
  ('9', '1', '火', 9),
  ('292', '1', '木', 10);
insert into TableTimestamp (TableName, Timestamp) values ('DictCharacter', 1700000000);
