-- Stand-in for the hospital's Oracle HIS database: the tables, packages and routines that Pes_SysFrame uses,
-- for MariaDB in sql_mode=ORACLE (loaded into database his by start.sh; running it again starts afresh).

DROP TABLE IF EXISTS Sys_Dict, Sys_Parmset, Mst_Div, Mst_Staf, Mst_Group, Mst_Order_Item, Reg_Ticket, Reg_Interval,
  Pes_Cust_Regst, Pes_Cust_Item, Pes_Fee_Rec, Pes_Cmpny_Info, Pes_Cmpny_Regst_Info, Pes_Cmpny_Grp_Info, Pes_Div_Set,
  Pes_Mst_Item, Pes_Mst_Pkg_Item, Pes_Mst_Item_Sugg, Pes_Ord_Corr_Prc, Mst_Ord_Corr_Prc, Vw_Mst_Prc, Opd_Presc,
  Opd_Presc_2, Opd_Presc_Price, Opd_Presc_Price_Tj, Fee_List, Aply_Rec, Yb_Max_Id, V_Arguments;

CREATE TABLE Sys_Dict (Dict_Id VARCHAR2(20) PRIMARY KEY, Parent_Id VARCHAR2(20), Dict_Cde VARCHAR2(20),
  Dict_Value VARCHAR2(100), Acti_Flg CHAR(1) DEFAULT 'Y');
CREATE TABLE Sys_Parmset (Parm_Cde VARCHAR2(40) PRIMARY KEY, Parm_Val VARCHAR2(200));
CREATE TABLE Mst_Div (Div_Code VARCHAR2(20) PRIMARY KEY, Div_Name VARCHAR2(60));
CREATE TABLE Mst_Staf (Staff_Code VARCHAR2(20) PRIMARY KEY, Usr_Id VARCHAR2(20), Staff_Name VARCHAR2(40));
CREATE TABLE Mst_Group (Group_Cde VARCHAR2(20), Ord_Type VARCHAR2(10), Group_Nm VARCHAR2(60));
CREATE TABLE Mst_Order_Item (Item_Cde VARCHAR2(20) PRIMARY KEY, Item_Type VARCHAR2(10), Group_Cde VARCHAR2(20));
CREATE TABLE Reg_Ticket (Reg_Ticket_Id VARCHAR2(20) PRIMARY KEY, Reg_Type VARCHAR2(2), Reg_Seq NUMBER(12),
  Reg_Dt VARCHAR2(20), Reg_Div_Cde VARCHAR2(20));
CREATE TABLE Reg_Interval (Apn_Cde VARCHAR2(10) PRIMARY KEY, Apn_Nm VARCHAR2(20), Strt_Tm VARCHAR2(4), End_Tm VARCHAR2(4));

-- 体检
CREATE TABLE Pes_Cust_Regst (Regst_Cde VARCHAR2(20) PRIMARY KEY, Pe_Type VARCHAR2(2), Pe_Stat VARCHAR2(2),
  Cmpny_Id VARCHAR2(20), Price_Seq VARCHAR2(20), Total NUMBER(12,2), Tot_Amt NUMBER(12,2), Real_Amt NUMBER(12,2));
CREATE TABLE Pes_Cust_Item (Regst_Cde VARCHAR2(20), Pe_Item_Cde VARCHAR2(20), Pe_Item_Prc NUMBER(12,2),
  Pe_Item_Stat VARCHAR2(2), Pe_Item_Inc VARCHAR2(400), Rec_Seq VARCHAR2(100), PRIMARY KEY (Regst_Cde, Pe_Item_Cde));
CREATE TABLE Pes_Fee_Rec (Date_Seq VARCHAR2(20), Price_Seq VARCHAR2(20), Tot_Amt NUMBER(12,2));
CREATE TABLE Pes_Cmpny_Info (Cmpny_Cde VARCHAR2(20) PRIMARY KEY, Cmpny_Nm VARCHAR2(100));
CREATE TABLE Pes_Cmpny_Regst_Info (Cmpny_Id VARCHAR2(20) PRIMARY KEY, Cmpny_Cde VARCHAR2(20), Stop_Dt DATE,
  Per_Num NUMBER(8), Tot_Amt NUMBER(12,2));
CREATE TABLE Pes_Cmpny_Grp_Info (Cmpny_Id VARCHAR2(20), Grp_Cde VARCHAR2(20), Grp_Nm VARCHAR2(60));
CREATE TABLE Pes_Div_Set (Div_Cde VARCHAR2(20) PRIMARY KEY, Div_Type VARCHAR2(2));
CREATE TABLE Pes_Mst_Item (Pe_Item_Cde VARCHAR2(20) PRIMARY KEY, Item_Nm VARCHAR2(100), Pe_Item_Prc NUMBER(12,2));
CREATE TABLE Pes_Mst_Pkg_Item (Pkg_Cde VARCHAR2(20), Pe_Item_Cde VARCHAR2(20));
CREATE TABLE Pes_Mst_Item_Sugg (Item_Digcde VARCHAR2(20) PRIMARY KEY, Item_Dignm VARCHAR2(100));
CREATE TABLE Pes_Ord_Corr_Prc (Pkg_Cde VARCHAR2(20), Item_Cde VARCHAR2(20), Prc_Cde VARCHAR2(20), Fee_Flg CHAR(1));

-- 价表、处方、费用
CREATE TABLE Mst_Ord_Corr_Prc (Item_Cde VARCHAR2(20), Prc_Cde VARCHAR2(20));
CREATE TABLE Vw_Mst_Prc (Prc_Cde VARCHAR2(20) PRIMARY KEY, Price NUMBER(12,4), Qty NUMBER(12,2), Inv_Clas_Cde VARCHAR2(20));
CREATE TABLE Opd_Presc (Reg_Seq VARCHAR2(20), Ps_Seq VARCHAR2(20), Ord_Seq NUMBER(8));
CREATE TABLE Opd_Presc_2 (Reg_Seq VARCHAR2(20), Rept_Type VARCHAR2(10), Chk_Dtl VARCHAR2(20), Chk_Part VARCHAR2(60));
CREATE TABLE Opd_Presc_Price (Seq VARCHAR2(20) PRIMARY KEY, Chrg_Flg CHAR(1));
CREATE TABLE Opd_Presc_Price_Tj (Seq NUMBER(12) PRIMARY KEY, Cht_Id VARCHAR2(20), Reg_Seq VARCHAR2(20), Ps_Seq VARCHAR2(20),
  Ordseq NUMBER(8), Dept_Cde VARCHAR2(20), Bed_Cde VARCHAR2(20), Source VARCHAR2(2), Inv_Cde VARCHAR2(20),
  Acc_Clas_Cde VARCHAR2(20), Prc_Cde VARCHAR2(20), Prc_Type VARCHAR2(2), Unit VARCHAR2(10), Rtl_Prc NUMBER(12,4),
  In_Prc NUMBER(12,4), Qty NUMBER(12,2), Tot_Amt NUMBER(12,2), Aply_Div VARCHAR2(20), Exec_Div VARCHAR2(20),
  Ord_Doc_Cde VARCHAR2(20), Dr_Cde VARCHAR2(20), Back_Qty NUMBER(12,2), Stk_No VARCHAR2(20), Ord_Div_Cde VARCHAR2(20),
  Acnt_Dt DATE);
CREATE TABLE Fee_List (Seq NUMBER(12) PRIMARY KEY, Cht_Id VARCHAR2(20), Reg_Seq VARCHAR2(20), Ps_Seq VARCHAR2(20),
  Ordseq NUMBER(8), Dept_Cde VARCHAR2(20), Bed_Cde VARCHAR2(20), Source VARCHAR2(2), Inv_Cde VARCHAR2(20),
  Acc_Clas_Cde VARCHAR2(20), Prc_Cde VARCHAR2(20), Prc_Type VARCHAR2(2), Unit VARCHAR2(10), Rtl_Prc NUMBER(12,4),
  In_Prc NUMBER(12,4), Qty NUMBER(12,2), Tot_Amt NUMBER(12,2), Disc_Amt NUMBER(12,2), Self_Amt NUMBER(12,2),
  Plan_Amt NUMBER(12,2), Aply_Div VARCHAR2(20), Acnt_Div VARCHAR2(20), Exec_Div VARCHAR2(20), Acnt_Dt DATE,
  Acnt_Dt_C VARCHAR2(10), Ord_Doc_Cde VARCHAR2(20), Dr_Cde VARCHAR2(20), Staf_Cde VARCHAR2(20), In_No VARCHAR2(20),
  Acnt_Seq VARCHAR2(20), Back_Num NUMBER(12,2), Days NUMBER(12,2), Jz_Seq VARCHAR2(20), Inv_Clas_Cde VARCHAR2(20),
  Stk_No VARCHAR2(20), Zj_Amt NUMBER(12,2), Ord_Div_Cde VARCHAR2(20));

-- 检验、检查申请（sprf.insertlab / insertchk / updatechk），Aply_Stat: 1 有效, 0 作废
CREATE TABLE Aply_Rec (Aply_No VARCHAR2(20) PRIMARY KEY, Aply_Type VARCHAR2(3), Reg_Seq VARCHAR2(20),
  Ps_Seq VARCHAR2(20), Cht_Id VARCHAR2(20), Item_Cde VARCHAR2(200), Item_Nm VARCHAR2(2000), Aply_Stat CHAR(1));

-- yb.getmaxid 的计数
CREATE TABLE Yb_Max_Id (Table_Nm VARCHAR2(40), Column_Nm VARCHAR2(40), Max_Id NUMBER(12), PRIMARY KEY (Table_Nm, Column_Nm));

-- 过程参数（Oracle 的 ALL_ARGUMENTS），OracleDB.ExecuteProcedure 据此传参
CREATE TABLE V_Arguments (User_Name VARCHAR2(30), Package_Name VARCHAR2(30), Object_Name VARCHAR2(30),
  Argument_Name VARCHAR2(30), Position NUMBER(3), Data_Type VARCHAR2(20), In_Out VARCHAR2(10));
INSERT INTO V_Arguments VALUES
  ('HIS', 'YB', 'GETMAXID', 'P_TABLE', 1, 'VARCHAR2', 'IN'),
  ('HIS', 'YB', 'GETMAXID', 'P_COLUMN', 2, 'VARCHAR2', 'IN'),
  ('HIS', 'YB', 'GETMAXID', 'P_ID', 3, 'NUMBER', 'OUT'),
  ('HIS', NULL, 'GETPS_SEQMAXID', 'P_REG_SEQ', 1, 'VARCHAR2', 'IN'),
  ('HIS', NULL, 'GETPS_SEQMAXID', 'P_PS_SEQ', 2, 'VARCHAR2', 'OUT'),
  ('HIS', NULL, 'AGE', NULL, 0, 'VARCHAR2', 'OUT'),
  ('HIS', NULL, 'AGE', 'P_BIRTH', 1, 'DATE', 'IN'),
  ('HIS', NULL, 'AGE', 'P_DATE', 2, 'DATE', 'IN'),
  ('HIS', NULL, 'AGE', 'P_TYPE', 3, 'VARCHAR2', 'IN'),
  ('HIS', NULL, 'UPDATEPESCMPNY', 'P_CMPNY_ID', 1, 'VARCHAR2', 'IN'),
  ('HIS', NULL, 'UPDATEPESCMPNY', 'P_NUM', 2, 'NUMBER', 'IN'),
  ('HIS', NULL, 'UPDATEPESCMPNY', 'P_TOT_AMT', 3, 'NUMBER', 'IN'),
  ('HIS', NULL, 'UPDATEPESCMPNY', 'P_RESULT', 4, 'VARCHAR2', 'OUT');
INSERT INTO V_Arguments SELECT 'HIS', 'SPRF', o.n, a.n, a.p, a.t, a.io
  FROM (SELECT 'INFEELIST' n FROM dual UNION ALL SELECT 'CNLFEELIST' FROM dual) o,
       (SELECT 'P_TYPE' n, 1 p, 'VARCHAR2' t, 'IN' io FROM dual UNION ALL
        SELECT 'P_DATESEQ', 2, 'VARCHAR2', 'IN' FROM dual UNION ALL
        SELECT 'P_PS_SEQ', 3, 'VARCHAR2', 'IN' FROM dual UNION ALL
        SELECT 'P_ACNT_DIV', 4, 'VARCHAR2', 'IN' FROM dual UNION ALL
        SELECT 'P_STAF_CDE', 5, 'VARCHAR2', 'IN' FROM dual UNION ALL
        SELECT 'P_BED_CDE', 6, 'VARCHAR2', 'IN' FROM dual UNION ALL
        SELECT 'P_QTY', 7, 'NUMBER', 'IN' FROM dual UNION ALL
        SELECT 'P_RESULT', 8, 'VARCHAR2', 'OUT' FROM dual) a;

DELIMITER $$

-- 客户端信息：set_client_info 的值在本会话内保留，read_client_info 读回
CREATE OR REPLACE PACKAGE sys.dbms_application_info AS
  PROCEDURE set_client_info(client_info VARCHAR2);
  PROCEDURE read_client_info(client_info OUT VARCHAR2);
END;
$$
CREATE OR REPLACE PACKAGE BODY sys.dbms_application_info AS
  info VARCHAR2(64);
  PROCEDURE set_client_info(client_info VARCHAR2) AS
  BEGIN
    info := client_info;
  END;
  PROCEDURE read_client_info(client_info OUT VARCHAR2) AS
  BEGIN
    client_info := info;
  END;
END;
$$

CREATE OR REPLACE FUNCTION to_number(p_value VARCHAR2) RETURN DOUBLE AS
BEGIN
  RETURN p_value + 0;
END;
$$

-- 取最大值：每个（表，列）一个计数，从 1 起
CREATE OR REPLACE PACKAGE yb AS
  PROCEDURE getmaxid(p_table VARCHAR2, p_column VARCHAR2, p_id OUT NUMBER);
END;
$$
CREATE OR REPLACE PACKAGE BODY yb AS
  PROCEDURE getmaxid(p_table VARCHAR2, p_column VARCHAR2, p_id OUT NUMBER) AS
  BEGIN
    UPDATE Yb_Max_Id SET Max_Id = Max_Id + 1 WHERE Table_Nm = UPPER(p_table) AND Column_Nm = UPPER(p_column);
    IF SQL%ROWCOUNT = 0 THEN
      INSERT INTO Yb_Max_Id VALUES (UPPER(p_table), UPPER(p_column), 1);
    END IF;
    SELECT Max_Id INTO p_id FROM Yb_Max_Id WHERE Table_Nm = UPPER(p_table) AND Column_Nm = UPPER(p_column);
  END;
END;
$$

-- 挂号的下一个处方(PS)流水
CREATE OR REPLACE PROCEDURE getps_seqmaxid(p_reg_seq VARCHAR2, p_ps_seq OUT VARCHAR2) AS
  v_id NUMBER(12);
BEGIN
  yb.getmaxid('PS_SEQ', p_reg_seq, v_id);
  p_ps_seq := v_id;
END;
$$

-- 年龄：p_type 为 '1' 时精确到月（不满一岁时到天），否则为周岁
CREATE OR REPLACE FUNCTION age(p_birth DATE, p_date DATE, p_type VARCHAR2) RETURN VARCHAR2 AS
  v_months NUMBER(8) := TIMESTAMPDIFF(MONTH, p_birth, p_date);
  v_days NUMBER(8) := DATEDIFF(p_date, DATE_ADD(p_birth, INTERVAL v_months MONTH));
BEGIN
  IF NVL(p_type, '0') <> '1' THEN
    RETURN FLOOR(v_months / 12) || '岁';
  ELSIF v_months >= 12 THEN
    RETURN FLOOR(v_months / 12) || '岁' || MOD(v_months, 12) || '月';
  END IF;
  RETURN v_months || '月' || v_days || '天';
END;
$$

-- 团体登记：写入人数和总金额
CREATE OR REPLACE PROCEDURE UpdatePesCmpny(p_cmpny_id VARCHAR2, p_num NUMBER, p_tot_amt NUMBER, p_result OUT VARCHAR2) AS
BEGIN
  UPDATE Pes_Cmpny_Regst_Info SET Per_Num = p_num, Tot_Amt = p_tot_amt WHERE Cmpny_Id = p_cmpny_id;
  p_result := CASE WHEN SQL%ROWCOUNT = 0 THEN '没有该团体登记:' || p_cmpny_id ELSE '0' END;
END;
$$

-- 记账(infeelist)、取消记账(cnlfeelist)：处方的体检费用(Opd_Presc_Price_Tj)记入/冲回 Fee_List；
-- 检验(insertlab)、检查(insertchk)申请返回 0，申请单号在 p_output；作废(updatechk)没有该申请单时非 0
CREATE OR REPLACE PACKAGE sprf AS
  PROCEDURE infeelist(p_type VARCHAR2, p_dateseq VARCHAR2, p_ps_seq VARCHAR2, p_acnt_div VARCHAR2,
    p_staf_cde VARCHAR2, p_bed_cde VARCHAR2, p_qty NUMBER, p_result OUT VARCHAR2);
  PROCEDURE cnlfeelist(p_type VARCHAR2, p_dateseq VARCHAR2, p_ps_seq VARCHAR2, p_acnt_div VARCHAR2,
    p_staf_cde VARCHAR2, p_bed_cde VARCHAR2, p_qty NUMBER, p_result OUT VARCHAR2);
  FUNCTION insertlab(pcht_id VARCHAR2, ppat_info VARCHAR2, preg_seq VARCHAR2, pps_seq NUMBER, pord_seq NUMBER,
    psource VARCHAR2, pitem_cde VARCHAR2, pordinfo VARCHAR2, pitem_nm VARCHAR2, pes_flg VARCHAR2,
    p_sample_name VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER;
  FUNCTION insertchk(p_dateseq VARCHAR2, p_source VARCHAR2, p_ordinfo VARCHAR2, p_cht_id VARCHAR2,
    p_chktype VARCHAR2, p_chk_cde VARCHAR2, p_desc VARCHAR2, p_impress VARCHAR2, p_chk_dtl VARCHAR2,
    p_patinfo VARCHAR2, p_chi_nm VARCHAR2, p_dis_nm VARCHAR2, p_ps_seq NUMBER, p_dept_cde VARCHAR2,
    p_chk_info VARCHAR2, pes_flg VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER;
  FUNCTION updatechk(p_aply_no VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER;
END;
$$
CREATE OR REPLACE PACKAGE BODY sprf AS
  PROCEDURE post(p_sign NUMBER, p_dateseq VARCHAR2, p_ps_seq VARCHAR2, p_acnt_div VARCHAR2,
    p_staf_cde VARCHAR2, p_bed_cde VARCHAR2, p_result OUT VARCHAR2) AS
    v_seq NUMBER(12);
    v_rows NUMBER(8) := 0;
  BEGIN
    FOR r IN (SELECT * FROM Opd_Presc_Price_Tj WHERE Reg_Seq = p_dateseq AND Ps_Seq = p_ps_seq
                AND (Acnt_Dt IS NULL) = (p_sign > 0)) LOOP
      yb.getmaxid('FEE_LIST', 'SEQ', v_seq);
      INSERT INTO Fee_List (Seq, Cht_Id, Reg_Seq, Ps_Seq, Ordseq, Bed_Cde, Prc_Cde, Rtl_Prc, Qty, Tot_Amt,
          Acnt_Div, Staf_Cde, Acnt_Dt, Acnt_Dt_C, Acnt_Seq)
        VALUES (v_seq, r.Cht_Id, r.Reg_Seq, r.Ps_Seq, r.Ordseq, p_bed_cde, r.Prc_Cde, r.Rtl_Prc, p_sign * r.Qty,
          p_sign * r.Tot_Amt, p_acnt_div, p_staf_cde, SYSDATE, TO_CHAR(SYSDATE, 'YYYY-MM-DD'), r.Seq);
      UPDATE Opd_Presc_Price_Tj SET Acnt_Dt = CASE WHEN p_sign > 0 THEN SYSDATE END WHERE Seq = r.Seq;
      v_rows := v_rows + 1;
    END LOOP;
    p_result := CASE WHEN v_rows = 0 THEN '没有可处理的费用:' || p_dateseq || '/' || p_ps_seq ELSE '0' END;
  END;
  PROCEDURE infeelist(p_type VARCHAR2, p_dateseq VARCHAR2, p_ps_seq VARCHAR2, p_acnt_div VARCHAR2,
    p_staf_cde VARCHAR2, p_bed_cde VARCHAR2, p_qty NUMBER, p_result OUT VARCHAR2) AS
  BEGIN
    post(1, p_dateseq, p_ps_seq, p_acnt_div, p_staf_cde, p_bed_cde, p_result);
  END;
  PROCEDURE cnlfeelist(p_type VARCHAR2, p_dateseq VARCHAR2, p_ps_seq VARCHAR2, p_acnt_div VARCHAR2,
    p_staf_cde VARCHAR2, p_bed_cde VARCHAR2, p_qty NUMBER, p_result OUT VARCHAR2) AS
  BEGIN
    post(-1, p_dateseq, p_ps_seq, p_acnt_div, p_staf_cde, p_bed_cde, p_result);
  END;
  FUNCTION aply(p_type VARCHAR2, p_reg_seq VARCHAR2, p_ps_seq VARCHAR2, p_cht_id VARCHAR2, p_item_cde VARCHAR2,
    p_item_nm VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER AS
    v_no NUMBER(12);
  BEGIN
    yb.getmaxid('APLY_REC', 'APLY_NO', v_no);
    p_output := p_type || LPAD(v_no, 8, '0');
    INSERT INTO Aply_Rec VALUES (p_output, p_type, p_reg_seq, p_ps_seq, p_cht_id, p_item_cde, p_item_nm, '1');
    RETURN 0;
  END;
  FUNCTION insertlab(pcht_id VARCHAR2, ppat_info VARCHAR2, preg_seq VARCHAR2, pps_seq NUMBER, pord_seq NUMBER,
    psource VARCHAR2, pitem_cde VARCHAR2, pordinfo VARCHAR2, pitem_nm VARCHAR2, pes_flg VARCHAR2,
    p_sample_name VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER AS
  BEGIN
    RETURN aply('LAB', preg_seq, pps_seq, pcht_id, pitem_cde, pitem_nm, p_output);
  END;
  FUNCTION insertchk(p_dateseq VARCHAR2, p_source VARCHAR2, p_ordinfo VARCHAR2, p_cht_id VARCHAR2,
    p_chktype VARCHAR2, p_chk_cde VARCHAR2, p_desc VARCHAR2, p_impress VARCHAR2, p_chk_dtl VARCHAR2,
    p_patinfo VARCHAR2, p_chi_nm VARCHAR2, p_dis_nm VARCHAR2, p_ps_seq NUMBER, p_dept_cde VARCHAR2,
    p_chk_info VARCHAR2, pes_flg VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER AS
  BEGIN
    RETURN aply('CHK', p_dateseq, p_ps_seq, p_cht_id, p_chk_cde, p_chi_nm, p_output);
  END;
  FUNCTION updatechk(p_aply_no VARCHAR2, p_output OUT VARCHAR2) RETURN NUMBER AS
  BEGIN
    UPDATE Aply_Rec SET Aply_Stat = '0' WHERE Aply_No = p_aply_no AND Aply_Stat = '1';
    IF SQL%ROWCOUNT = 0 THEN
      p_output := '没有该申请单:' || p_aply_no;
      RETURN 1;
    END IF;
    p_output := p_aply_no;
    RETURN 0;
  END;
END;
$$

DELIMITER ;
