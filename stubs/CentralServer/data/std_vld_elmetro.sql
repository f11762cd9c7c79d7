-- e-form standard validation data (표준검증 데이터) the updater downloads as data\std_vld_elmetro.db (component SD):
-- the stand-in central server builds the SQLite file from this script at start (files/std_vld_elmetro.db).
-- Tables as 001 MessageUtil.GetStdVldData and 002 StdVldData read them.
CREATE TABLE STD_VLD_ELMETRO (SUPL_DATA_FOM_CD TEXT, FOM_VER TEXT, TBL_FOM_CZITM_CD TEXT, FOM_CZITM_CD TEXT, TBL_FOM_CZITM_NM TEXT,
  FOM_CZITM_NM TEXT, SORT_ORD INTEGER, ESS_YN_TP_CD TEXT, DATA_TY_NM TEXT, DATA_SZ INTEGER, VLD_VAL_TXT TEXT, USE_YN TEXT,
  HI_TBL_FOM_CZITM_CD TEXT, HI_FOM_CZITM_CD TEXT, LWRN_CZITM_RSTRC_TXT TEXT, DTL_TXT TEXT, USE_STA_DD TEXT, USE_END_DD TEXT,
  CHG_NTFC_DD TEXT, CRE_DT TEXT, HI_TBL_FOM_CZITM_NM TEXT, HI_FOM_CZITM_NM TEXT, MAX_ROW_CNT INTEGER);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','METADATA','SUPL_DATA_FOM_CD','메타데이터','보완자료서식코드',1,'E','VARCHAR',10,'^.+$','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','METADATA','FOM_VER','메타데이터','서식버전',2,'E','VARCHAR',3,'^[0-9]{3}$','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','METADATA','YKIHO','메타데이터','요양기관기호',3,'E','VARCHAR',8,'^[0-9]{8}$','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','METADATA','DMD_NO','메타데이터','청구번호',4,'C','VARCHAR',10,'','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','METADATA','PAT_NM','메타데이터','수진자성명',5,'E','VARCHAR',50,'','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','METADATA','SP_SNO','메타데이터','명세서일련번호',6,'C','VARCHAR',5,'^[0-9]*$','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','ELEMENTS','DIAG_DD','항목','진료일자',7,'E','VARCHAR',8,'^[0-9]{8}$','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','ELEMENTS','RMK_TXT','항목','비고',8,'C','VARCHAR',4000,'','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','ELEMENTS','APND_DATA_NO','항목','첨부자료',9,'C','VARCHAR',19,'','Y','','','','','20000101','99991231','','20261201','','',0);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','TBL_SICK','SICK_CD','상병내역','상병코드',10,'C','VARCHAR',6,'^[A-Z][0-9]{2,4}$','Y','','','','','20000101','99991231','','20261201','','',5);
INSERT INTO STD_VLD_ELMETRO VALUES ('EF0001','001','TBL_SICK','SICK_NM','상병내역','상병명',11,'C','VARCHAR',200,'','Y','','','','','20000101','99991231','','20261201','','',5);
CREATE TABLE TBL_COMM_ELMETRO (COMM_TY_CD TEXT, COMM_CD TEXT, COMM_CD_NM TEXT, REF_CD TEXT);
INSERT INTO TBL_COMM_ELMETRO VALUES ('FILE_VERSION','STD_VLD_ELMETRO','1.0.0.1','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('SUPL_DATA_FOM_CD','EF0001','심사보완자료','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('SUPL_DATA_FOM_CD','EF0002','이의신청서','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('AGENT_ETC','MAX_SZ','52428800','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('AGENT_ETC','exe','','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('AGENT_ETC','bat','','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('AGENT_ETC','js','','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.selectError','조회 중 오류가 발생하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.saveError','저장 중 오류가 발생하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.updateError','수정 중 오류가 발생하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.deleteError','삭제 중 오류가 발생하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.downloadError','다운로드 중 오류가 발생하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.validation','기재형식 점검이 완료되지 않았습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.keyRequiredEGb','{0} 항목은 필수 기재 항목입니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.keyRequiredAGb','{0} 항목은 {1} 값에 따라 필수 기재 항목입니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.unenrolledKey','{0} 항목은 등록되지 않은 항목입니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.unenrolledValue','{0} 항목은 {1} 값에 따라 기재할 수 없습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.overTableRowCnt','{0} 행 수가 최대 {1}행을 넘습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.stdVldDataRequired','해당 서식의 기재형식 검증 데이터가 없습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.stdVldDataDbRequired','기재형식 검증 데이터를 불러올 수 없습니다. ({0})','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.lmitExtd','{0} 첨부파일의 확장자({1})는 제출할 수 없습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.fileNotExists','{0} 첨부파일을 찾을 수 없습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.fileSizeExceed','{0} 첨부파일 용량이 {1}MB를 넘습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.fileValueRequired','{0} 첨부파일의 {1} 값이 필요합니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.unavailableSize','{0} 항목의 길이가 허용 크기를 넘습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.unavailableValue','{0} 항목의 값이 형식에 맞지 않습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.token','토큰 생성 중 오류가 발생하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','msg.agentupdate.completed','{0} ({1}) 업데이트를 완료하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agentupdate.update','업데이트 서버에 연결할 수 없습니다. ({0})','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agentupdate.unknown','업데이트 중 오류가 발생하였습니다. ({0})','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('BIZ_REQR_FOM_LIST','01','심사','EF0001');
INSERT INTO TBL_COMM_ELMETRO VALUES ('BIZ_REQR_FOM_LIST','02','이의신청','EF0002');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.invalidReqDataNo','요청자료번호가 올바르지 않습니다. (숫자 19자리)','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','msg.common.download','다운로드를 완료하였습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.nossouse','SSO 연계를 사용하지 않도록 설정되어 있습니다.','');
INSERT INTO TBL_COMM_ELMETRO VALUES ('MSG_CD','error.agent.notExistService','요청한 서비스가 없습니다.','');
