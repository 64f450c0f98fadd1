create table TableTimestamp (TableName varchar(140) primary key, Timestamp integer);
create table WriteData (Id integer primary key, Sid varchar(140), Cid varchar(140), Text varchar(140), Path varchar(140), Data blob, CreateTime integer);
