-- PostgreSQL schema for the tables that the site's SQL names; one schema per Oracle schema and per database link.
CREATE SCHEMA rinds;
CREATE SCHEMA sybeto;
CREATE SCHEMA indiasales;
CREATE SCHEMA hrm;
CREATE SCHEMA srudt;
CREATE SCHEMA sydetix_link;

CREATE VIEW public.dual AS SELECT current_date AS sysdate;

CREATE TABLE rinds.i_tbl_user (username varchar(50), password varchar(50), user_type varchar(20), userid varchar(20),
  manager_name varchar(100), country_code varchar(10), prms varchar(50), designation varchar(100), countryid varchar(10), status varchar(1));
CREATE TABLE rinds.i_tbl_dist (dist_code varchar(20), dist_name varchar(100), ss_code varchar(20));
CREATE TABLE rinds.i_tbl_permsn (userid varchar(20), dist varchar(20));
CREATE TABLE rinds.i_tbl_item_master (item_code varchar(20), item_name varchar(100));
CREATE TABLE rinds.i_tbl_stk (trntype varchar(5), impcode varchar(20), item_id varchar(20), qty numeric, avg_price numeric);
CREATE TABLE rinds.i_tbl_dist_out (sscode varchar(20), distcode varchar(20), item_id varchar(20), item_name varchar(100), qty numeric,
  landing_cost numeric, oid varchar(40), trntype varchar(5), status varchar(1) DEFAULT 'N', trnno varchar(40));
CREATE TABLE indiasales.i_tbl_ss (ss_code varchar(20), ss_name varchar(100));

CREATE TABLE sybeto.i_tbl_dist (dist_code varchar(20), dist_name varchar(100));
CREATE TABLE sybeto.i_tbl_permsn (userid varchar(20), dist varchar(20));
CREATE TABLE sybeto.i_tbl_item_master (item_code varchar(20), item_name varchar(100));
CREATE TABLE sybeto.i_tbl_stk (trntype varchar(5), impcode varchar(20), item_id varchar(20), qty numeric, avg_price numeric);
CREATE TABLE sybeto.i_tbl_dist_in (distcode varchar(20), item_id varchar(20), item_name varchar(100), qty numeric,
  landing_cost numeric, oid varchar(40), trntype varchar(5), status varchar(1) DEFAULT 'N', trnno varchar(40));

CREATE TABLE sydetix_link.distributor_master (dist_id varchar(20), dist_name varchar(100), addr1 varchar(100), addr2 varchar(100),
  addr3 varchar(100), addr4 varchar(100), dist_type_id varchar(20), sales_zone_id varchar(20), region_id varchar(20),
  digr_text varchar(20), cancelled varchar(1));
CREATE TABLE sydetix_link.distributor_type (dist_type_id varchar(20), dist_type varchar(100));
CREATE TABLE sydetix_link.t_digr (digr_text varchar(20), digr_name varchar(100));
CREATE TABLE sydetix_link.sales_zone (sales_zone_id varchar(20), sales_zone varchar(100));
CREATE TABLE sydetix_link.tlb_dirg (region_id varchar(20), region varchar(100));
CREATE TABLE sydetix_link.distributor_contacts (dist_id varchar(20), seqn numeric, contacts varchar(50));

CREATE TABLE hrm.t_sydetix_distributor_doc_tl (dist_id varchar(20), path_seqn numeric, dist_open_copy varchar(200),
  trade_copy varchar(200), nid_no varchar(50), trade_license varchar(50), father_name varchar(100), mother_name varchar(100), email varchar(100));
CREATE TABLE hrm.t_aemp (oid varchar(20), aemp_text varchar(20), aemp_name varchar(100), aemp_hdsg varchar(100), aemp_jndt date, aemp_hbgp varchar(5));
CREATE TABLE hrm.t_heed (oid varchar(20), heed_aemp varchar(20), heed_degr varchar(100));

CREATE TABLE srudt.t_rgn (rgn_id varchar(20), rgn_name varchar(100));
CREATE TABLE srudt.t_zone (zone_id varchar(20), zone_name varchar(100), rgn_id varchar(20));
CREATE TABLE srudt.t_base (base_id varchar(20), base_name varchar(100), zone_id varchar(20));
CREATE TABLE srudt.t_group (group_code varchar(20), group_name varchar(100));
CREATE TABLE srudt.t_dist (dist_code varchar(20), dist_name varchar(100));
CREATE TABLE srudt.t_thana (thana_code varchar(20), thana_name varchar(100), dist_code varchar(20));
CREATE TABLE srudt.t_sr_contactno (group_code varchar(20), base_code varchar(20), contact_no varchar(50));
CREATE TABLE srudt.t_aemp_udt (staff_id varchar(20), staff_name varchar(100), designation varchar(100), joindt date, jobdur varchar(100),
  bldg varchar(5), father_name varchar(100), mother_name varchar(100), mobileno varchar(50), emergency_con_name varchar(100),
  emergencycon varchar(50), nid varchar(50), prsntaddrs varchar(200), permntaddrs varchar(200), home_town varchar(20),
  home_district varchar(20), profilepic varchar(200), rgnid varchar(20), znid varchar(20), baseid varchar(20),
  lst_pos_date varchar(20), group_name varchar(20), highest_edu varchar(100));

GRANT USAGE ON SCHEMA rinds, sybeto, indiasales, hrm, srudt, sydetix_link TO enterprise;
GRANT ALL ON ALL TABLES IN SCHEMA public, rinds, sybeto, indiasales, hrm, srudt, sydetix_link TO enterprise;
