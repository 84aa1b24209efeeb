-- Seed of the report server stand-in: the tables and columns that GetVK02 reads.
-- Every outer join of GetVK02 finds its match here, since the stand-in drops the (+) marks.
CREATE TABLE vaart(VAAMANDANT, VAAKOLL, VAAART, VAAKURZBEZ, VAABEZ, VAABRTVON, VAABRTBIS, VAAGEWVON, VAAMEGEW, VAAMENGEH,
  VAAPRGR, VAAARTGRP, VAATAX, VAABUSIMODE, VAAALTERNAT, VAAGESANT1, VAAGESBEZ1, VAAGESANT2, VAAGESBEZ2, VAAGESANT3, VAAGESBEZ3,
  VAAGESANT4, VAAGESBEZ4, VAAGESANT5, VAAGESBEZ5, VAANEUBEN);
INSERT INTO vaart VALUES('00', '2011A', 'RB1001', '弹力府绸', '府绸', 14500, 15000, 12000, '120', 'M', '001', '010', '100', '200', '1', 97, 'CO', 3, 'EA', 0, '', 0, '', 0, '', 'ZHANG');
INSERT INTO vaart VALUES('00', '2011A', 'RB1002', '全棉平纹', '平纹', 14000, 14500, 11000, '110', 'M', '001', '010', '100', '200', '1', 100, 'CO', 0, '', 0, '', 0, '', 0, '', 'LI');
INSERT INTO vaart VALUES('00', '2012B', 'TW2001', '涤棉斜纹', '斜纹', 15000, 15500, 18000, '180', 'M', '001', '010', '100', '200', '1', 65, 'PES', 35, 'CO', 0, '', 0, '', 0, '', 'LI');
CREATE TABLE vafarben(VAFMANDANT, VAFKOLL, VAFART, VAFFARBE, VAFBESCHICH);
INSERT INTO vafarben VALUES('00', '2011A', 'RB1001', '001', 'F01A'), ('00', '2011A', 'RB1001', '002', 'F02A'),
  ('00', '2011A', 'RB1002', '001', 'F01A'), ('00', '2011A', 'RB1002', '002', 'F01B'),
  ('00', '2012B', 'TW2001', '001', 'F02A'), ('00', '2012B', 'TW2001', '002', 'F02B');
CREATE TABLE vakdbez(VAKBMANDANT, VAKBKOLL, VAKBART, VAKBFARBE, VAKBKUNDNR, VAKBKDARTNR, VAKBKDARTBEZ, VAKBKDFARBNR);
INSERT INTO vakdbez VALUES('00', '2011A', 'RB1001', '001', '00001001', 'HM-01', '府绸', '白'), ('00', '2011A', 'RB1001', '002', '00001001', 'HM-01', '府绸', '黑'),
  ('00', '2011A', 'RB1002', '001', '00001002', 'YD-07', '平纹布', '白'), ('00', '2011A', 'RB1002', '002', '00001002', 'YD-07', '平纹布', '蓝'),
  ('00', '2012B', 'TW2001', '001', '00001002', 'YD-09', '斜纹布', '灰'), ('00', '2012B', 'TW2001', '002', '00001002', 'YD-09', '斜纹布', '红');
CREATE TABLE hrstamm(HRMANDANT, HRBENID, HRNNAME);
INSERT INTO hrstamm VALUES('00', 'ZHANG', '张伟'), ('00', 'LI', '李娜');
CREATE TABLE txtind(TXTIMANDANT, TXTITXTART, TXTISIND, TXTIPIND);
INSERT INTO txtind VALUES('00', 'VAD', '2011ARB1001', 1), ('00', 'VAD', '2011ARB1002', 2), ('00', 'VAD', '2012BTW2001', 3);
CREATE TABLE txtkon(TXTKMANDANT, TXTKPIND, TXTKTEXT);
INSERT INTO txtkon VALUES('00', 1, '40S弹力府绸'), ('00', 2, '32S全棉平纹'), ('00', 3, '');
CREATE TABLE sddat(SDSA, SDKEY, SDDATEN);
INSERT INTO sddat VALUES('0196', printf('%-23sV', '00001'), 'A梭织'), ('0178', printf('%-23sV', '00010'), 'A府绸类'),
  ('0568', printf('%-23sV', '00100'), 'A吊牌'), ('0597', printf('%-23sV', '00200'), 'A自有品牌'),
  ('0734', '001', printf('%-51s', 'A') || '弹力'), ('0275', '00F01', 'A柔软整理'), ('0275', '00F02', 'A防水整理');
CREATE TABLE kdstamm(KDMANDANT, KDKUNDNR, KDKNAME, KDNAME1);
INSERT INTO kdstamm VALUES('00', '00001001', '华美', '华美服装有限公司'), ('00', '00001002', '', '远东纺织贸易公司');
