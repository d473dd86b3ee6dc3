-- Tickets (job group B): the procedures that IT / CIT (sell a ticket, was it inserted), AT / LAT /
-- CAT / CATE (void), PT / LPT / CPT / CPTE (pay), LTD1 / LTD4 (detail), LGS (winner by serial),
-- LSD (serial of the day), LGLFD / LGLFR (tickets by lottery and date), DA / DM / CDM (deposit of
-- winners) call, and the rows they need on top of the base seed (10_base.sql).
-- A ticket is one header and one row per play. The sale writes both to the day's tables (reg9014,
-- reg9014d: what IT, AT, CIT, LTD4 and LGLFD read) and to the ticket ledger (reg9011, reg9011d: what
-- the payment, the deposit, LTD1, LGS and the cash reports read), under the same key
-- (estacion, sec_ticket, doc_ticket). statu: 'A' active, 'N' voided, 'D' deposited, 'P' / 'M' / 'O' /
-- 'T' paid. When the winning numbers of a draw are recorded (reg9021), the tickets of that lottery
-- and day get their prize (gano_ticket 'X', valor_ganara) from the numbers and the prices table of
-- their bank (reg9008c).

-- ---------------------------------------------------------------------------------------------
-- Columns the callers send or read that 01_tables.sql does not have
-- ---------------------------------------------------------------------------------------------

alter table reg9014 add column if not exists valor_p3c_9014 numeric(18,2);
alter table reg9014 add column if not exists valor_p3d_9014 numeric(18,2);
alter table reg9014 add column if not exists valor_p4c_9014 numeric(18,2);
alter table reg9014 add column if not exists valor_p4d_9014 numeric(18,2);
alter table reg9014 add column if not exists valor_comb_9014 numeric(18,2);
alter table reg9014 add column if not exists hora_9014 varchar;
alter table reg9014 add column if not exists creado_por_9014 varchar;
alter table reg9014 add column if not exists fecha_cre_9014 timestamp;

alter table reg9011 add column if not exists valor_p3c_9011 numeric(18,2);
alter table reg9011 add column if not exists valor_p3d_9011 numeric(18,2);
alter table reg9011 add column if not exists valor_p4c_9011 numeric(18,2);
alter table reg9011 add column if not exists valor_p4d_9011 numeric(18,2);
alter table reg9011 add column if not exists valor_comb_9011 numeric(18,2);
alter table reg9011 add column if not exists serial_g_9011 varchar;
alter table reg9011 add column if not exists hora_9011 varchar;
alter table reg9011 add column if not exists creado_por_9011 varchar;
alter table reg9011 add column if not exists fecha_cre_9011 timestamp;

-- A play: its ticket, line (0, 1 ...), kind (q, p, t ...), numbers, amount and unit price.
alter table reg9014d add column if not exists estacion_9014d varchar;
alter table reg9014d add column if not exists sec_ticket_9014d varchar;
alter table reg9014d add column if not exists doc_ticket_9014d varchar;
alter table reg9014d add column if not exists linea_9014d integer;
alter table reg9014d add column if not exists tipo_9014d varchar;
alter table reg9014d add column if not exists fecha_juego_9014d timestamp;
alter table reg9014d add column if not exists grupo_c_numero_9014d varchar;
alter table reg9014d add column if not exists precio_9014d numeric(18,2);

alter table reg9011d add column if not exists estacion_9011d varchar;
alter table reg9011d add column if not exists sec_ticket_9011d varchar;
alter table reg9011d add column if not exists doc_ticket_9011d varchar;
alter table reg9011d add column if not exists linea_9011d integer;
alter table reg9011d add column if not exists tipo_9011d varchar;
alter table reg9011d add column if not exists precio_9011d numeric(18,2);
alter table reg9011d add column if not exists premio_9011d numeric(18,2);

-- A deposit of a winning ticket (I9018), and a payment (I9017), as their callers send them.
alter table reg9018 add column if not exists fecha_9018 timestamp;
alter table reg9018 add column if not exists tipo_doc_9018 varchar;
alter table reg9018 add column if not exists statu_9018 varchar;
alter table reg9018 add column if not exists descr_9018 varchar;
alter table reg9018 add column if not exists creado_por_9018 varchar;
alter table reg9018 add column if not exists fecha_cre_9018 timestamp;
alter table reg9017 add column if not exists creado_por_9017 varchar;
alter table reg9017 add column if not exists fecha_cre_9017 timestamp;

-- The serial of the day of a consortium (LSD).
alter table reg9047a add column if not exists consorcio_9047a varchar;
alter table reg9047a add column if not exists fecha_9047a timestamp;

-- Serials marked while a ticket is being authorised (I9013y / D9013y): serial and kind ("06" sale,
-- "03" payment).
create table if not exists reg9013y (
    compania_9013y varchar,
    serial_9013y   varchar,
    tipo_9013y     varchar,
    fecha_9013y    timestamp
);

-- A ticket with the group of its lottery (what the readers of a ticket take with it).
create or replace view v9014_grupo as
  select t.*, coalesce((select l.grupo_9007 from reg9007 l
                        where l.compania_9007 = t.compania_9014 and l.loteria_9007 = t.loteria_9014
                        order by l.dia_semana_9007 limit 1), '') as grupo_9007
  from reg9014 t;

create or replace view v9011_grupo as
  select t.*, coalesce((select l.grupo_9007 from reg9007 l
                        where l.compania_9007 = t.compania_9011 and l.loteria_9007 = t.loteria_9011
                        order by l.dia_semana_9007 limit 1), '') as grupo_9007
  from reg9011 t;

-- ---------------------------------------------------------------------------------------------
-- Sale (IT)
-- ---------------------------------------------------------------------------------------------

-- The station with what it has sold today (active tickets): LEstacion_P2 reads it.
create or replace view v9005_venta as
  select e.*, v.total as tventa_0, v.total as tventa_9
  from reg9005 e,
       lateral (select coalesce(sum(t.valor_ticket_9014), 0)::numeric(18,2) as total from reg9014 t
                where t.compania_9014 = e.compania_9005 and t.estacion_9014 = e.estacion_9005
                  and t.statu_9014 <> 'N' and t.fecha_act_9014 >= date_trunc('day', getdate())) v;

-- LEstacion_P2 compania, estacion, tipo ('T' sale, 'P' payment): the station's controls.
create or replace function lestacion_p2(p_compania varchar, p_estacion varchar, p_tipo varchar)
returns setof v9005_venta language sql stable as $$
  select * from v9005_venta where compania_9005 = p_compania and estacion_9005 = p_estacion
$$;

-- LConBanDEst compania, estacion: the station, its bank and its consortium, with their status.
create or replace function lconbandest(p_compania varchar, p_estacion varchar)
returns table (estacion_9005 varchar, statu_9005 varchar, banca_9003 varchar, statu_9003 varchar,
               consorcio_9002 varchar, statu_9002 varchar) language sql stable as $$
  select e.estacion_9005, e.statu_9005, b.banca_9003, b.statu_9003, c.consorcio_9002, c.statu_9002
  from reg9005 e
  join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
  join reg9002 c on c.compania_9002 = b.compania_9003 and c.consorcio_9002 = b.consorcio_9003
  where e.compania_9005 = p_compania and e.estacion_9005 = p_estacion
$$;

-- LConsorcio_Est compania, estacion: the consortium of the station's bank.
create or replace function lconsorcio_est(p_compania varchar, p_estacion varchar)
returns table (consorcio_9003 varchar) language sql stable as $$
  select b.consorcio_9003 from reg9005 e
  join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
  where e.compania_9005 = p_compania and e.estacion_9005 = p_estacion
$$;

-- L9007k_A compania, grupo: the group's last drawn draw (a ticket is sold for the next one).
create or replace function l9007k_a(p_compania varchar, p_grupo varchar)
returns setof reg9007k language sql stable as $$
  select * from reg9007k where compania_9007k = p_compania and grupo_9007k = p_grupo
$$;

-- LVEst_Lot_XDia compania, estacion, grupo: what the station has sold today (active tickets) in the
-- lotteries of the group.
create or replace function lvest_lot_xdia(p_compania varchar, p_estacion varchar, p_grupo varchar)
returns table (tventaxdia numeric) language sql stable as $$
  select coalesce(sum(t.valor_ticket_9014), 0)::numeric(18,2) from reg9014 t
  where t.compania_9014 = p_compania and t.estacion_9014 = p_estacion and t.statu_9014 <> 'N'
    and t.fecha_act_9014 >= date_trunc('day', getdate())
    and exists (select 1 from reg9007 l where l.compania_9007 = t.compania_9014 and l.loteria_9007 = t.loteria_9014
                and l.grupo_9007 = p_grupo)
$$;

-- Units sold of one play (valor / precio of each sold line) in the draws of a day: p_estacion /
-- p_loteria / p_grupo_c '' mean any. A quiniela's number is its second one (the first is the optional). A combined play (not 'pd', 'td', '3d', '4d') matches its
-- numbers in any order.
create or replace function vendido_9014d(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_tipo varchar, p_numeros numeric[])
returns table (nl integer, unidades numeric) language sql stable as $$
  select count(*)::integer,
         round(coalesce(sum(case when coalesce(d.precio_9014d, 0) > 0 then d.valor_9014d / d.precio_9014d else d.valor_9014d end), 0), 2)
  from reg9014d d
  join reg9014 t on t.compania_9014 = d.compania_9014d and t.estacion_9014 = d.estacion_9014d
                and t.sec_ticket_9014 = d.sec_ticket_9014d and t.doc_ticket_9014 = d.doc_ticket_9014d
  where d.compania_9014d = p_compania and t.statu_9014 <> 'N'
    and d.fecha_juego_9014d::date = p_fecha::date and lower(d.tipo_9014d) = lower(p_tipo)
    and (p_estacion = '' or d.estacion_9014d = p_estacion)
    and (p_loteria = '' or d.loteria_9014d = p_loteria)
    and (p_grupo_c = '' or d.grupo_c_numero_9014d = p_grupo_c)
    and case when lower(p_tipo) = 'q' then array[d.numero_02_9014d] = p_numeros
             when lower(p_tipo) in ('pd', 'td', '3d', '4d')
             then (array[d.numero_01_9014d, d.numero_02_9014d, d.numero_03_9014d])[1:array_length(p_numeros, 1)] = p_numeros
             else (select array_agg(x order by x) from unnest((array[d.numero_01_9014d, d.numero_02_9014d, d.numero_03_9014d])[1:array_length(p_numeros, 1)]) x)
                = (select array_agg(x order by x) from unnest(p_numeros) x) end
$$;

-- What the C..._0 procedures answer for one play (see Chequea_Jugadas_Det_N): Max_011 units sold at
-- the station, Max_021 in the lottery, Max_031 at the station in the lottery; Max_041 / Max_042 the
-- group's maximum for that number (reg9000a quiniela, reg9000b pale, reg9000c tripleta) and what
-- the stations of the group sold of it; Max_051 ... Max_072 (number groups, blocked numbers,
-- exceptions of the day) have no table here and read 0, no control.
create or replace function controles_jugada(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_tipo varchar, p_numeros numeric[])
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language plpgsql stable as $$
declare
  v_est record; v_lot record; v_el record; v_grp record;
  v_max_g numeric := 0;
begin
  select * into v_est from vendido_9014d(p_compania, p_estacion, '', '', p_fecha, p_tipo, p_numeros);
  select * into v_lot from vendido_9014d(p_compania, '', p_loteria, '', p_fecha, p_tipo, p_numeros);
  select * into v_el from vendido_9014d(p_compania, p_estacion, p_loteria, '', p_fecha, p_tipo, p_numeros);
  if lower(p_tipo) = 'q' then
    select coalesce(max(gcant_max_quini_9000a), 0) into v_max_g from reg9000a
    where compania_9000a = p_compania and grupo_c_numero_9000a = p_grupo_c and loteria_9000a = p_loteria
      and num_01_9000a = p_numeros[1] and fecha_ini_9000a <= p_fecha;
  elsif lower(p_tipo) = 'p' then
    select coalesce(max(gvalor_max_9000b), 0) into v_max_g from reg9000b
    where compania_9000b = p_compania and grupo_c_numero_9000b = p_grupo_c and loteria_9000b = p_loteria
      and least(num_01_9000b, num_02_9000b) = least(p_numeros[1], p_numeros[2])
      and greatest(num_01_9000b, num_02_9000b) = greatest(p_numeros[1], p_numeros[2]) and fecha_ini_9000b <= p_fecha;
  elsif lower(p_tipo) = 't' then
    select coalesce(max(gvalor_max_9000c), 0) into v_max_g from reg9000c
    where compania_9000c = p_compania and grupo_c_numero_9000c = p_grupo_c and loteria_9000c = p_loteria
      and (select array_agg(x order by x) from unnest(array[num_01_9000c, num_02_9000c, num_03_9000c]::numeric[]) x)
        = (select array_agg(x order by x) from unnest(p_numeros) x) and fecha_ini_9000c <= p_fecha;
  end if;
  select * into v_grp from vendido_9014d(p_compania, '', p_loteria, p_grupo_c, p_fecha, p_tipo, p_numeros);
  return query select v_el.nl, v_est.unidades, v_lot.unidades, v_el.unidades, v_max_g, v_grp.unidades,
                      0::numeric, 0::numeric, 0::numeric, 0::numeric, 0::numeric;
end $$;

-- CQui_0 / CPal_0 / CPD_0 / CTri_0 / CTD_0 compania, estacion, loteria, grupo_c_numero, fecha,
-- numbers, groups of the numbers.
create or replace function cqui_0(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_n1 numeric, p_gn1 varchar)
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language sql stable as $$ select * from controles_jugada(p_compania, p_estacion, p_loteria, p_grupo_c, p_fecha, 'q', array[p_n1]) $$;

create or replace function cpal_0(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_n1 numeric, p_n2 numeric, p_gn1 varchar, p_gn2 varchar)
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language sql stable as $$ select * from controles_jugada(p_compania, p_estacion, p_loteria, p_grupo_c, p_fecha, 'p', array[p_n1, p_n2]) $$;

create or replace function cpd_0(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_n1 numeric, p_n2 numeric, p_gn1 varchar, p_gn2 varchar)
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language sql stable as $$ select * from controles_jugada(p_compania, p_estacion, p_loteria, p_grupo_c, p_fecha, 'pd', array[p_n1, p_n2]) $$;

create or replace function ctri_0(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_n1 numeric, p_n2 numeric, p_n3 numeric, p_gn1 varchar, p_gn2 varchar, p_gn3 varchar)
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language sql stable as $$ select * from controles_jugada(p_compania, p_estacion, p_loteria, p_grupo_c, p_fecha, 't', array[p_n1, p_n2, p_n3]) $$;

create or replace function ctd_0(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar,
        p_fecha timestamp, p_n1 numeric, p_n2 numeric, p_n3 numeric, p_gn1 varchar, p_gn2 varchar, p_gn3 varchar)
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language sql stable as $$ select * from controles_jugada(p_compania, p_estacion, p_loteria, p_grupo_c, p_fecha, 'td', array[p_n1, p_n2, p_n3]) $$;

-- CBM_0 compania, estacion, loteria, grupo_c_numero, fecha: a bingo play has no numbers of its own
-- (the LN gives its card): its units sold are not counted, no control.
create or replace function cbm_0(p_compania varchar, p_estacion varchar, p_loteria varchar, p_grupo_c varchar, p_fecha timestamp)
returns table (nl integer, max_011 numeric, max_021 numeric, max_031 numeric, max_041 numeric, max_042 numeric,
               max_051 numeric, max_052 numeric, max_061 numeric, max_071 numeric, max_072 numeric)
language sql stable as $$ select * from controles_jugada(p_compania, p_estacion, p_loteria, p_grupo_c, p_fecha, 'bm', '{}') $$;

-- ITicket: the header of a sold ticket, in the day's table and in the ledger. Values in the order
-- Inserta_Ticket_V03 sends them: key, dates, lottery, draw, serial, prefix, document type, client,
-- time, reprint mark, plays, quiniela price, optional, the amount of each kind of play, total, cash,
-- prize (0), user and creation date.
create or replace function iticket(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        p_fecha_act timestamp, p_fecha_juego timestamp, p_loteria varchar, p_n_sorteo integer, p_serial varchar,
        p_serial_g varchar, p_tipo varchar, p_cliente varchar, p_hora varchar, p_reimpreso varchar,
        p_numero_jugada integer, p_precio_quini numeric, p_cant_quini numeric,
        p_q numeric, p_p numeric, p_t numeric, p_td numeric, p_p3c numeric, p_p3d numeric, p_p4c numeric, p_p4d numeric,
        p_cd numeric, p_pd numeric, p_l04 numeric, p_l05 numeric, p_l06 numeric, p_l07 numeric, p_l08 numeric,
        p_s6 numeric, p_cc numeric, p_jp numeric, p_qe numeric, p_pe numeric, p_pd_e numeric, p_te numeric,
        p_td_e numeric, p_be numeric, p_se numeric, p_bm numeric, p_bc numeric, p_bi numeric,
        p_total numeric, p_efectivo numeric, p_ganara numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language plpgsql as $$
begin
  insert into reg9014 (compania_9014, estacion_9014, sec_ticket_9014, doc_ticket_9014, fecha_act_9014, fecha_juego_9014,
      serial_9014, tipo_9014, cliente_9014, gano_ticket_9014, statu_9014, hora_anulado_9014, reimpreso_9014,
      hora_reimpreso_9014, tipo_jugada_9014, numero_jugada_9014, precio_quini_9014, cant_quini_9014,
      valor_quini_9014, valor_pale_9014, valor_tri_9014, valor_td_9014, valor_pd_9014, valor_l04_9014, valor_l05_9014,
      valor_l06_9014, valor_l07_9014, valor_l08_9014, valor_s6_9014, valor_cc_9014, valor_jp_9014, valor_q_e_9014,
      valor_p_e_9014, valor_pd_e_9014, valor_t_e_9014, valor_td_e_9014, valor_b_e_9014, valor_s_e_9014, valor_bm_9014,
      valor_bc_9014, valor_bi_9014, valor_ticket_9014, efectivo_9014, valor_ganara_9014, valor_impuesto_9014,
      n_sorteo_9014, serial_g_9014, loteria_9014, valor_p3c_9014, valor_p3d_9014, valor_p4c_9014, valor_p4d_9014,
      valor_comb_9014, hora_9014, creado_por_9014, fecha_cre_9014)
  values (p_compania, p_estacion, p_sec, p_doc, p_fecha_act, p_fecha_juego, p_serial, p_tipo, p_cliente, '', 'A', '',
      p_reimpreso, '', '', p_numero_jugada, p_precio_quini, p_cant_quini, p_q, p_p, p_t, p_td, p_pd, p_l04, p_l05, p_l06,
      p_l07, p_l08, p_s6, p_cc, p_jp, p_qe, p_pe, p_pd_e, p_te, p_td_e, p_be, p_se, p_bm, p_bc, p_bi, p_total,
      p_efectivo, p_ganara, 0, p_n_sorteo, p_serial_g, p_loteria, p_p3c, p_p3d, p_p4c, p_p4d, p_cd, p_hora,
      p_usuario, p_fecha_cre);
  insert into reg9011 (compania_9011, estacion_9011, sec_ticket_9011, doc_ticket_9011, fecha_act_9011, fecha_juego_9011,
      serial_9011, loteria_9011, n_sorteo_9011, tipo_9011, cliente_9011, gano_ticket_9011, statu_9011, hora_anulado_9011,
      reimpreso_9011, hora_reimpreso_9011, tipo_jugada_9011, numero_jugada_9011, precio_quini_9011, cant_quini_9011,
      valor_quini_9011, valor_pale_9011, valor_tri_9011, valor_td_9011, valor_pd_9011, valor_l04_9011, valor_l05_9011,
      valor_l06_9011, valor_l07_9011, valor_l08_9011, valor_s6_9011, valor_cc_9011, valor_jp_9011, valor_q_e_9011,
      valor_p_e_9011, valor_pd_e_9011, valor_t_e_9011, valor_td_e_9011, valor_b_e_9011, valor_s_e_9011, valor_bm_9011,
      valor_bc_9011, valor_bi_9011, valor_ticket_9011, efectivo_9011, valor_ganara_9011, valor_impuesto_9011,
      valor_p3c_9011, valor_p3d_9011, valor_p4c_9011, valor_p4d_9011, valor_comb_9011, serial_g_9011, hora_9011,
      creado_por_9011, fecha_cre_9011)
  values (p_compania, p_estacion, p_sec, p_doc, p_fecha_act, p_fecha_juego, p_serial, p_loteria, p_n_sorteo, p_tipo,
      p_cliente, '', 'A', '', p_reimpreso, '', '', p_numero_jugada, p_precio_quini, p_cant_quini, p_q, p_p, p_t, p_td,
      p_pd, p_l04, p_l05, p_l06, p_l07, p_l08, p_s6, p_cc, p_jp, p_qe, p_pe, p_pd_e, p_te, p_td_e, p_be, p_se, p_bm,
      p_bc, p_bi, p_total, p_efectivo, p_ganara, 0, p_p3c, p_p3d, p_p4c, p_p4d, p_cd, p_serial_g, p_hora,
      p_usuario, p_fecha_cre);
  return 1;
end $$;

-- One play of a sold ticket (line p_linea of kind p_tipo), in the day's table and in the ledger.
create or replace function i9014d(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
        p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_tipo varchar, p_n1 numeric, p_n2 numeric,
        p_n3 numeric, p_valor numeric, p_precio numeric)
returns integer language plpgsql as $$
begin
  insert into reg9014d (compania_9014d, estacion_9014d, sec_ticket_9014d, doc_ticket_9014d, linea_9014d, tipo_9014d,
      fecha_juego_9014d, grupo_c_numero_9014d, loteria_9014d, numero_01_9014d, numero_02_9014d, numero_03_9014d,
      numero_04_9014d, numero_05_9014d, numero_06_9014d, numero_07_9014d, numero_08_9014d, numero_09_9014d,
      numero_10_9014d, numero_11_9014d, numero_12_9014d, numero_13_9014d, numero_14_9014d, numero_15_9014d,
      numero_16_9014d, numero_17_9014d, numero_18_9014d, numero_19_9014d, numero_20_9014d, numero_21_9014d,
      numero_22_9014d, numero_23_9014d, numero_24_9014d, numero_25_9014d, valor_9014d, precio_9014d, clave_9014d,
      tipo_cpi_9014d, query_especial_9014d)
  values (p_compania, p_estacion, p_sec, p_doc, p_linea, lower(p_tipo), p_fecha_juego, p_grupo_c, p_loteria,
      p_n1, p_n2, p_n3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, p_valor, p_precio, '', '', '');
  insert into reg9011d (compania_9011d, estacion_9011d, sec_ticket_9011d, doc_ticket_9011d, linea_9011d, tipo_9011d,
      loteria_9011d, numero_01_9011d, numero_02_9011d, numero_03_9011d, numero_04_9011d, numero_05_9011d, numero_06_9011d,
      numero_07_9011d, numero_08_9011d, numero_09_9011d, numero_10_9011d, numero_11_9011d, numero_12_9011d,
      numero_13_9011d, numero_14_9011d, numero_15_9011d, numero_16_9011d, numero_17_9011d, numero_18_9011d,
      numero_19_9011d, numero_20_9011d, numero_21_9011d, numero_22_9011d, numero_23_9011d, numero_24_9011d,
      numero_25_9011d, valor_9011d, precio_9011d, premio_9011d, clave_9011d, tipo_cpi_9011d, query_especial_9011d)
  values (p_compania, p_estacion, p_sec, p_doc, p_linea, lower(p_tipo), p_loteria, p_n1, p_n2, p_n3,
      0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, p_valor, p_precio, 0, '', '', '');
  return 1;
end $$;

-- IQui (quiniela: the number in the second place, the optional in the first, as LTD prints it; its
-- price is the ticket's quiniela price), IPal / IPD (pale, pale directo), ITri / ITD (tripleta,
-- tripleta directa): compania, estacion, sec_ticket, doc_ticket, grupo_c_numero, fecha_juego, line,
-- lottery, numbers, amount[, price].
create or replace function iqui(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
        p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_n1 numeric, p_opcional numeric, p_valor numeric)
returns integer language sql as $$
  select i9014d(p_compania, p_estacion, p_sec, p_doc, p_grupo_c, p_fecha_juego, p_linea, p_loteria, 'q', p_opcional, p_n1, 0,
                p_valor, (select t.precio_quini_9014 from reg9014 t where t.compania_9014 = p_compania and t.estacion_9014 = p_estacion
                          and t.sec_ticket_9014 = p_sec and t.doc_ticket_9014 = p_doc))
$$;

create or replace function ipal(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
        p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_n1 numeric, p_n2 numeric, p_valor numeric, p_precio numeric)
returns integer language sql as $$
  select i9014d(p_compania, p_estacion, p_sec, p_doc, p_grupo_c, p_fecha_juego, p_linea, p_loteria, 'p', p_n1, p_n2, 0, p_valor, p_precio)
$$;

create or replace function ipd(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
        p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_n1 numeric, p_n2 numeric, p_valor numeric, p_precio numeric)
returns integer language sql as $$
  select i9014d(p_compania, p_estacion, p_sec, p_doc, p_grupo_c, p_fecha_juego, p_linea, p_loteria, 'pd', p_n1, p_n2, 0, p_valor, p_precio)
$$;

create or replace function itri(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
        p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_n1 numeric, p_n2 numeric, p_n3 numeric,
        p_valor numeric, p_precio numeric)
returns integer language sql as $$
  select i9014d(p_compania, p_estacion, p_sec, p_doc, p_grupo_c, p_fecha_juego, p_linea, p_loteria, 't', p_n1, p_n2, p_n3, p_valor, p_precio)
$$;

create or replace function itd(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
        p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_n1 numeric, p_n2 numeric, p_n3 numeric,
        p_valor numeric, p_precio numeric)
returns integer language sql as $$
  select i9014d(p_compania, p_estacion, p_sec, p_doc, p_grupo_c, p_fecha_juego, p_linea, p_loteria, 'td', p_n1, p_n2, p_n3, p_valor, p_precio)
$$;

-- I9013y / D9013y compania, serial, tipo: mark and unmark a serial being authorised.
create or replace function i9013y(p_compania varchar, p_serial varchar, p_tipo varchar)
returns integer language sql as $$
  insert into reg9013y values (p_compania, p_serial, p_tipo, getdate()) returning 1
$$;

create or replace function d9013y(p_compania varchar, p_serial varchar, p_tipo varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  delete from reg9013y where compania_9013y = p_compania and serial_9013y = p_serial and tipo_9013y = p_tipo;
  get diagnostics n = row_count;
  return n;
end $$;

-- ---------------------------------------------------------------------------------------------
-- Readers of a ticket (CIT, LTD1, LTD4, LGS, LGLFD, LGLFR)
-- ---------------------------------------------------------------------------------------------

-- LTicket_ITDuplicate compania, serial: the ticket of a sale's serial.
create or replace function lticket_itduplicate(p_compania varchar, p_serial varchar)
returns setof v9014_grupo language sql stable as $$
  select * from v9014_grupo where compania_9014 = p_compania and serial_9014 = p_serial order by fecha_act_9014 desc
$$;

-- L9013a compania, serial: the ticket authorised in another consortium for this serial.
alter table reg9013a add column if not exists serial_9013a varchar;
create or replace function l9013a(p_compania varchar, p_serial varchar)
returns setof reg9013a language sql stable as $$
  select * from reg9013a where compania_9013a = p_compania and serial_9013a = p_serial
$$;

-- L9014_Q compania, estacion, sec, doc, estatus ('' any): the ticket in the day's table.
create or replace function l9014_q(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_estatus varchar)
returns setof reg9014 language sql stable as $$
  select * from reg9014 where compania_9014 = p_compania and estacion_9014 = p_estacion and sec_ticket_9014 = p_sec
    and doc_ticket_9014 = p_doc and (p_estatus = '' or statu_9014 = p_estatus)
$$;

-- A play with its kind (TG), the group of its lottery and the group's order (what LTD prints).
create or replace view v9014d_grupo as
  select d.tipo_9014d as tg, coalesce(g.grupo_9007b, '') as grupo_9007, coalesce(g.orden_9007b, 0) as orden_9007b, d.*
  from reg9014d d
  left join lateral (select l.grupo_9007 from reg9007 l where l.compania_9007 = d.compania_9014d
                     and l.loteria_9007 = d.loteria_9014d order by l.dia_semana_9007 limit 1) l on true
  left join reg9007b g on g.compania_9007b = d.compania_9014d and g.grupo_9007b = l.grupo_9007;

create or replace view v9011d_grupo as
  select d.tipo_9011d as tg, coalesce(g.grupo_9007b, '') as grupo_9007, coalesce(g.orden_9007b, 0) as orden_9007b, d.*
  from reg9011d d
  left join lateral (select l.grupo_9007 from reg9007 l where l.compania_9007 = d.compania_9011d
                     and l.loteria_9007 = d.loteria_9011d order by l.dia_semana_9007 limit 1) l on true
  left join reg9007b g on g.compania_9007b = d.compania_9011d and g.grupo_9007b = l.grupo_9007;

-- L9014_D compania, estacion, sec, doc: the plays of the ticket in the day's table.
create or replace function l9014_d(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns setof v9014d_grupo language sql stable as $$
  select * from v9014d_grupo where compania_9014d = p_compania and estacion_9014d = p_estacion
    and sec_ticket_9014d = p_sec and doc_ticket_9014d = p_doc order by linea_9014d
$$;

-- L9011_Q compania, estacion, sec, doc, serial: the ticket in the ledger, with its serial.
create or replace function l9011_q(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_serial varchar)
returns setof reg9011 language sql stable as $$
  select * from reg9011 where compania_9011 = p_compania and estacion_9011 = p_estacion and sec_ticket_9011 = p_sec
    and doc_ticket_9011 = p_doc and upper(serial_9011) = upper(p_serial)
$$;

-- L9011_D compania, estacion, sec, doc: the plays of the ticket in the ledger.
create or replace function l9011_d(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns setof v9011d_grupo language sql stable as $$
  select * from v9011d_grupo where compania_9011d = p_compania and estacion_9011d = p_estacion
    and sec_ticket_9011d = p_sec and doc_ticket_9011d = p_doc order by linea_9011d
$$;

-- LTicket_PAxS compania, serial: the ticket of a serial in the ledger; LTicket_PAxS_H: in the day's
-- table (read when the ledger does not have it).
create or replace function lticket_paxs(p_compania varchar, p_serial varchar)
returns setof reg9011 language sql stable as $$
  select * from reg9011 where compania_9011 = p_compania and upper(serial_9011) = upper(p_serial)
$$;

create or replace function lticket_paxs_h(p_compania varchar, p_serial varchar)
returns setof reg9014 language sql stable as $$
  select * from reg9014 where compania_9014 = p_compania and upper(serial_9014) = upper(p_serial)
$$;

-- LTicketXLotFecha_Det compania, estacion, loteria, fecha: the station's tickets of a lottery and
-- day; _Res: how many and how much in each status.
create or replace function lticketxlotfecha_det(p_compania varchar, p_estacion varchar, p_loteria varchar, p_fecha timestamp)
returns setof reg9014 language sql stable as $$
  select * from reg9014 where compania_9014 = p_compania and estacion_9014 = p_estacion and loteria_9014 = p_loteria
    and fecha_juego_9014::date = p_fecha::date order by fecha_act_9014, doc_ticket_9014
$$;

create or replace function lticketxlotfecha_res(p_compania varchar, p_estacion varchar, p_loteria varchar, p_fecha timestamp)
returns table (statu_9014 varchar, cantidad bigint, valor numeric) language sql stable as $$
  select t.statu_9014, count(*), sum(t.valor_ticket_9014) from reg9014 t
  where t.compania_9014 = p_compania and t.estacion_9014 = p_estacion and t.loteria_9014 = p_loteria
    and t.fecha_juego_9014::date = p_fecha::date
  group by t.statu_9014 order by t.statu_9014
$$;

-- ---------------------------------------------------------------------------------------------
-- Void (AT, LAT, CAT, CATE)
-- ---------------------------------------------------------------------------------------------

-- LTicket_Anular compania, estacion, sec, doc: the ticket to void.
create or replace function lticket_anular(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns setof reg9014 language sql stable as $$
  select * from reg9014 where compania_9014 = p_compania and estacion_9014 = p_estacion and sec_ticket_9014 = p_sec
    and doc_ticket_9014 = p_doc
$$;

-- LTicket_XSerial_Anular compania, serial: the same by serial.
create or replace function lticket_xserial_anular(p_compania varchar, p_serial varchar)
returns setof reg9014 language sql stable as $$
  select * from reg9014 where compania_9014 = p_compania and upper(serial_9014) = upper(p_serial)
$$;

-- ATicket compania, estacion, sec, doc, usuario, fecha: marks an active ticket voided (statu N, time
-- and user of the void), in the day's table and in the ledger; the count of tickets voided.
create or replace function aticket(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        p_usuario varchar, p_fecha timestamp)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9014 set statu_9014 = 'N', hora_anulado_9014 = to_char(p_fecha, 'HH24:MI:SS')
  where compania_9014 = p_compania and estacion_9014 = p_estacion and sec_ticket_9014 = p_sec
    and doc_ticket_9014 = p_doc and statu_9014 = 'A';
  get diagnostics n = row_count;
  update reg9011 set statu_9011 = 'N', hora_anulado_9011 = to_char(p_fecha, 'HH24:MI:SS')
  where compania_9011 = p_compania and estacion_9011 = p_estacion and sec_ticket_9011 = p_sec
    and doc_ticket_9011 = p_doc and statu_9011 = 'A' and n > 0;
  return n;
end $$;

-- I9010a compania, estacion, sec, doc, motivo, comentario, usuario: why a ticket was voided.
create or replace function i9010a(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        p_motivo varchar, p_comentario varchar, p_usuario varchar)
returns integer language sql as $$
  insert into reg9010a values (p_compania, p_estacion, p_sec, p_doc, p_motivo, p_comentario, p_usuario, getdate()) returning 1
$$;

-- I9013a: the sale of a serial that another consortium (or the LN) is asked to authorise, kept with
-- statu P while it is asked (IT, in its transaction): who authorises it and the rest of the row.
create or replace function i9013a(p_compania varchar, p_serial varchar, p_statu varchar, p_consorcio_a varchar,
        p_gbanca_a integer, p_estacion_a varchar, p_sec_ticket_a varchar, p_doc_ticket_a varchar, p_serial_a varchar,
        p_serial_anulado varchar, p_aurorizacion varchar, p_num_carta_a integer, p_num_serie_a integer,
        p_fecha_juego timestamp, p_n_sorteo integer, p_descuento numeric)
returns integer language sql as $$
  insert into reg9013a (compania_9013a, serial_9013a, statu_9013a, consorcio_a_9013a, gbanca_a_9013a, estacion_a_9013a,
      sec_ticket_a_9013a, doc_ticket_a_9013a, serial_a_9013a, serial_anulado_9013a, aurorizacion_9013a, num_carta_a_9013a,
      num_serie_a_9013a, fecha_juego_9013a, n_sorteo_9013a, descuento_9013a)
  values (p_compania, p_serial, p_statu, p_consorcio_a, p_gbanca_a, p_estacion_a, p_sec_ticket_a, p_doc_ticket_a, p_serial_a,
      p_serial_anulado, p_aurorizacion, p_num_carta_a, p_num_serie_a, p_fecha_juego, p_n_sorteo, p_descuento)
  returning 1
$$;

-- U9013a compania, serial, statu, serial_a, doc_ticket_a, autorizacion, num_carta, num_serie, fecha_juego,
-- n_sorteo: the answer of who authorises it (A authorised, N not) and what it gave.
create or replace function u9013a(p_compania varchar, p_serial varchar, p_statu varchar, p_serial_a varchar,
        p_doc_ticket_a varchar, p_aurorizacion varchar, p_num_carta_a integer, p_num_serie_a integer,
        p_fecha_juego timestamp, p_n_sorteo integer)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9013a set statu_9013a = p_statu, serial_a_9013a = p_serial_a, doc_ticket_a_9013a = p_doc_ticket_a,
      aurorizacion_9013a = p_aurorizacion, num_carta_a_9013a = p_num_carta_a, num_serie_a_9013a = p_num_serie_a,
      fecha_juego_9013a = p_fecha_juego, n_sorteo_9013a = p_n_sorteo
  where compania_9013a = p_compania and serial_9013a = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- U9013a_Desc compania, serial, descuento: the customer's discount of the sale.
create or replace function u9013a_desc(p_compania varchar, p_serial varchar, p_descuento numeric)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9013a set descuento_9013a = p_descuento where compania_9013a = p_compania and serial_9013a = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- 9014wa: the card of a bingo play (bm, bc, bi) that the LN sold: its number, series and reference,
-- and its 25 numbers, row by row. IBM_C / IBC_C / IBI_C compania, estacion, sec, doc, grupo_c_numero,
-- fecha_juego, linea, loteria, num_carta, num_serie, referencia, the 25 numbers, valor, precio.
create table if not exists reg9014wa (
    compania_9014wa       varchar,
    estacion_9014wa       varchar,
    sec_ticket_9014wa     varchar,
    doc_ticket_9014wa     varchar,
    grupo_c_numero_9014wa varchar,
    fecha_juego_9014wa    timestamp,
    nlinea_9014wa         integer,
    tipo_9014wa           varchar,
    loteria_9014wa        varchar,
    num_carta_9014wa      integer,
    num_serie_9014wa      integer,
    referencia_9014wa     varchar,
    numeros_9014wa        integer[],
    valor_9014wa          numeric(18,2),
    precio_9014wa         numeric(18,2)
);
do $$
declare t varchar;
begin
  foreach t in array array['bm', 'bc', 'bi'] loop
    execute format($f$
      create or replace function %I(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_grupo_c varchar,
          p_fecha_juego timestamp, p_linea integer, p_loteria varchar, p_num_carta integer, p_num_serie integer,
          p_referencia varchar, %s, p_valor numeric, p_precio numeric)
      returns integer language sql as $b$
        insert into reg9014wa values (p_compania, p_estacion, p_sec, p_doc, p_grupo_c, p_fecha_juego, p_linea, %L, p_loteria,
            p_num_carta, p_num_serie, p_referencia, array[%s], p_valor, p_precio)
        returning 1
      $b$ $f$, 'i' || t || '_c', (select string_agg('p_n' || i || ' integer', ', ') from generate_series(1, 25) i), t,
      (select string_agg('p_n' || i, ', ') from generate_series(1, 25) i));
  end loop;
end $$;

-- U9013a_N compania, serial, serial_anulado: the other consortium's ticket of the serial, voided.
create or replace function u9013a_n(p_compania varchar, p_serial varchar, p_serial_anulado varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9013a set statu_9013a = 'N', serial_anulado_9013a = p_serial_anulado
  where compania_9013a = p_compania and serial_9013a = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- ---------------------------------------------------------------------------------------------
-- Results, payment and deposit (PT, LPT, CPT, CPTE, LGS, DA, DM, CDM)
-- ---------------------------------------------------------------------------------------------

-- The prize of one play from the winning numbers (p1, p2, p3) and the payout per unit of the
-- ticket's bank (reg9008c of its prepaid group and the lottery's group); units = amount / price.
create or replace function premio_jugada(p_tipo varchar, p_n1 numeric, p_n2 numeric, p_n3 numeric, p_valor numeric,
        p_precio numeric, p1 integer, p2 integer, p3 integer, c reg9008c)
returns numeric language plpgsql immutable as $$
declare
  u numeric := case when coalesce(p_precio, 0) > 0 then p_valor / p_precio else p_valor end;
  g numeric[] := array[p1, p2, p3];
begin
  case lower(p_tipo)
    when 'q' then
      return u * case p_n2 when p1 then coalesce(c.paga_quini_1p_9008c, 0) when p2 then coalesce(c.paga_quini_2p_9008c, 0)
                              when p3 then coalesce(c.paga_quini_3p_9008c, 0) else 0 end;
    when 'p' then
      return u * case when array[p_n1, p_n2] <@ array[g[1], g[2]] and p_n1 <> p_n2 then coalesce(c.paga_pale_12_9008c, 0)
                      when array[p_n1, p_n2] <@ array[g[1], g[3]] and p_n1 <> p_n2 then coalesce(c.paga_pale_13_9008c, 0)
                      when array[p_n1, p_n2] <@ array[g[2], g[3]] and p_n1 <> p_n2 then coalesce(c.paga_pale_23_9008c, 0)
                      else 0 end;
    when 'pd' then
      return u * case when p_n1 = p1 and p_n2 = p2 then coalesce(c.paga_pd_9008c, 0)
                      when p_n1 = p2 and p_n2 = p3 then coalesce(c.paga_pd_23_9008c, 0) else 0 end;
    when 't' then
      return u * case when (select array_agg(x order by x) from unnest(array[p_n1, p_n2, p_n3]) x)
                         = (select array_agg(x order by x) from unnest(g) x) then coalesce(c.paga_tri_9008c, 0) else 0 end;
    when 'td' then
      return u * case when p_n1 = p1 and p_n2 = p2 and p_n3 = p3 then coalesce(c.paga_td_9008c, 0) else 0 end;
    else
      return 0;
  end case;
end $$;

-- A result recorded (reg9021): the tickets of that lottery and day not voided get their prize (each
-- play's in reg9011d, the ticket's sum in valor_ganara and gano_ticket 'X' when it is more than 0),
-- and the lottery's group takes that draw as its last one (reg9007k).
create or replace function procesa_resultado_9021() returns trigger language plpgsql as $$
declare
  t record; d record; c reg9008c;
  v_grupo varchar; v_premio numeric; v_total numeric;
begin
  select l.grupo_9007 into v_grupo from reg9007 l
  where l.compania_9007 = new.compania_9021 and l.loteria_9007 = new.loteria_9021 order by l.dia_semana_9007 limit 1;
  for t in select x.*, b.grupo_pre_pago_9003 from reg9011 x
           left join reg9005 e on e.compania_9005 = x.compania_9011 and e.estacion_9005 = x.estacion_9011
           left join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
           where x.compania_9011 = new.compania_9021 and x.loteria_9011 = new.loteria_9021
             and x.fecha_juego_9011::date = new.fecha_9021::date and x.statu_9011 <> 'N'
  loop
    select * into c from reg9008c where compania_9008c = t.compania_9011
      and coalesce(grupo_pre_pago_9008c, '') = coalesce(t.grupo_pre_pago_9003, '') and grupo_9008c = v_grupo limit 1;
    v_total := 0;
    for d in select * from reg9011d where compania_9011d = t.compania_9011 and estacion_9011d = t.estacion_9011
             and sec_ticket_9011d = t.sec_ticket_9011 and doc_ticket_9011d = t.doc_ticket_9011
    loop
      v_premio := premio_jugada(d.tipo_9011d, d.numero_01_9011d, d.numero_02_9011d, d.numero_03_9011d, d.valor_9011d,
                                d.precio_9011d, new.premio_01_9021, new.premio_02_9021, new.premio_03_9021, c);
      update reg9011d set premio_9011d = v_premio where compania_9011d = d.compania_9011d and estacion_9011d = d.estacion_9011d
        and sec_ticket_9011d = d.sec_ticket_9011d and doc_ticket_9011d = d.doc_ticket_9011d and linea_9011d = d.linea_9011d;
      v_total := v_total + v_premio;
    end loop;
    update reg9011 set valor_ganara_9011 = v_total, gano_ticket_9011 = case when v_total > 0 then 'X' else '' end
    where compania_9011 = t.compania_9011 and estacion_9011 = t.estacion_9011 and sec_ticket_9011 = t.sec_ticket_9011
      and doc_ticket_9011 = t.doc_ticket_9011;
    update reg9014 set valor_ganara_9014 = v_total, gano_ticket_9014 = case when v_total > 0 then 'X' else '' end
    where compania_9014 = t.compania_9011 and estacion_9014 = t.estacion_9011 and sec_ticket_9014 = t.sec_ticket_9011
      and doc_ticket_9014 = t.doc_ticket_9011;
  end loop;
  update reg9007k set n_sorteo_9007k = new.sorteo_9021, fecha_9007k = getdate()
  where compania_9007k = new.compania_9021 and grupo_9007k = v_grupo and n_sorteo_9007k < new.sorteo_9021;
  return new;
end $$;

drop trigger if exists tr_resultado_9021 on reg9021;
create trigger tr_resultado_9021 after insert or update on reg9021
  for each row execute function procesa_resultado_9021();

-- LTicket_PA compania, estacion, sec, doc: the ticket in the ledger with its prize and group.
create or replace function lticket_pa(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns setof v9011_grupo language sql stable as $$
  select * from v9011_grupo where compania_9011 = p_compania and estacion_9011 = p_estacion
    and sec_ticket_9011 = p_sec and doc_ticket_9011 = p_doc
$$;

-- I9017: a payment of a ticket (the cash out of the station), in the order Inserta_PagoTicket_V03
-- sends it: key, date, document type, statu, the ticket's station, sec and doc, description, amount,
-- user, creation date.
create or replace function i9017(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_fecha timestamp,
        p_tipo_doc varchar, p_statu varchar, p_estacion_r varchar, p_sec_ticket varchar, p_doc_ticket varchar,
        p_descr varchar, p_valor numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language sql as $$
  insert into reg9017 (compania_9017, estacion_9017, sec_pago_9017, doc_pago_9017, fecha_9017, tipo_doc_9017, status_9017,
      sec_ticket_r_9017, doc_ticket_r_9017, descr_9017, valor_ganado_9017, estacion_r_9017, creado_por_9017, fecha_cre_9017)
  values (p_compania, p_estacion, p_sec, p_doc, p_fecha, p_tipo_doc, p_statu, p_sec_ticket, p_doc_ticket, p_descr, p_valor,
      p_estacion_r, p_usuario, p_fecha_cre)
  returning 1
$$;

-- LSecDGrupo compania, grupo: the sequences of a group (PT at a station other than the ticket's reads
-- group PTO: the sequence of that station's cash-out line of the payment).
create or replace function lsecdgrupo(p_compania varchar, p_grupo varchar) returns setof reg0005
language sql stable as $$
  select * from reg0005 where compania_0005 = p_compania and grupo_0005 = p_grupo order by secuencia_0005
$$;

-- I9015b compania, estacion, sec, doc, and the ticket's station, sec, doc and the user: marks the
-- paying station's line (I9015) as the payment of another station's ticket.
create or replace function i9015b(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        p_estacion_t varchar, p_sec_t varchar, p_doc_t varchar, p_usuario varchar)
returns integer language sql as $$
  insert into reg9015b (compania_9015b, estacion_9015b, sec_tra_9015b, doc_tra_9015b)
  values (p_compania, p_estacion, p_sec, p_doc)
  returning 1
$$;

-- Conf_Reg0121 compania, sistema, estacion: the collectors' users assigned to the station.
create or replace function conf_reg0121(p_compania varchar, p_sistema varchar, p_estacion varchar) returns setof reg0121
language sql stable as $$
  select * from reg0121 where compania_0121 = p_compania and sistema_0121 = p_sistema and estacion_0121 = p_estacion
$$;

-- U9011_S compania, estacion, sec, doc, statu: the ticket's new status (P / M / O / T paid, D
-- deposited), in the ledger and in the day's table; the count of tickets changed.
create or replace function u9011_s(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_statu varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9011 set statu_9011 = p_statu
  where compania_9011 = p_compania and estacion_9011 = p_estacion and sec_ticket_9011 = p_sec and doc_ticket_9011 = p_doc;
  get diagnostics n = row_count;
  update reg9014 set statu_9014 = p_statu
  where compania_9014 = p_compania and estacion_9014 = p_estacion and sec_ticket_9014 = p_sec and doc_ticket_9014 = p_doc;
  return n;
end $$;

-- I9018: a winning ticket deposited: key of the deposit, date, document type, statu, the ticket's sec
-- and doc, description, amount, user, creation date.
create or replace function i9018(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_fecha timestamp,
        p_tipo_doc varchar, p_statu varchar, p_sec_ticket varchar, p_doc_ticket varchar, p_descr varchar,
        p_valor numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language sql as $$
  insert into reg9018 (compania_9018, estacion_9018, sec_depo_9018, doc_depo_9018, sec_ticket_9018, doc_ticket_9018,
      valor_ganado_9018, fecha_9018, tipo_doc_9018, statu_9018, descr_9018, creado_por_9018, fecha_cre_9018)
  values (p_compania, p_estacion, p_sec, p_doc, p_sec_ticket, p_doc_ticket, p_valor, p_fecha, p_tipo_doc, p_statu,
      p_descr, p_usuario, p_fecha_cre)
  returning 1
$$;

-- LIFTicketDepto compania, estacion, sec, doc: the deposit of the ticket, if it was deposited.
create or replace function lifticketdepto(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns setof reg9018 language sql stable as $$
  select * from reg9018 where compania_9018 = p_compania and estacion_9018 = p_estacion and sec_ticket_9018 = p_sec
    and doc_ticket_9018 = p_doc
$$;

-- LTicketGanaADepAuto compania, estacion, desde, statu: the station's winners in that status played
-- since the date (what DA deposits).
create or replace function lticketganaadepauto(p_compania varchar, p_estacion varchar, p_desde timestamp, p_statu varchar)
returns setof reg9011 language sql stable as $$
  select * from reg9011 where compania_9011 = p_compania and estacion_9011 = p_estacion and gano_ticket_9011 = 'X'
    and statu_9011 = p_statu and fecha_juego_9011 >= p_desde::date order by fecha_act_9011, doc_ticket_9011
$$;

-- ---------------------------------------------------------------------------------------------
-- Serial of the day (LSD)
-- ---------------------------------------------------------------------------------------------

-- LSDia_WS compania, consorcio: today's serial of the consortium.
create or replace function lsdia_ws(p_compania varchar, p_consorcio varchar)
returns setof reg9047a language sql stable as $$
  select * from reg9047a where compania_9047a = p_compania and consorcio_9047a = p_consorcio
    and fecha_9047a = date_trunc('day', getdate())
$$;

-- GSDiaM compania, consorcio, serial: records today's serial of the consortium, if it has none yet.
create or replace function gsdiam(p_compania varchar, p_consorcio varchar, p_serial varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg9047a (compania_9047a, serial_9047a, consorcio_9047a, fecha_9047a)
  select p_compania, p_serial, p_consorcio, date_trunc('day', getdate())
  where not exists (select 1 from reg9047a where compania_9047a = p_compania and consorcio_9047a = p_consorcio
                    and fecha_9047a = date_trunc('day', getdate()));
  get diagnostics n = row_count;
  return n;
end $$;

-- ================================================================================================
-- Seed rows the ticket jobs need on top of the base seed
-- ================================================================================================

-- The stations' sale controls: plays q, p, pd, t, td on; sales of the day up to 100000 and payments
-- up to 50000 at the station; the other maxima 0 (no control) where the base left them empty.
do $$
declare c record;
begin
  for c in select column_name from information_schema.columns
           where table_name = 'reg9005' and data_type in ('numeric', 'integer') loop
    execute format('update reg9005 set %I = 0 where %I is null and compania_9005 = %L', c.column_name, c.column_name, 'WELRATEC');
  end loop;
end $$;
update reg9005 set activa_qui_9005 = 'A', activa_pale_9005 = 'A', activa_pd_9005 = 'A', activa_tri_9005 = 'A',
                   activa_td_9005 = 'A', max_vt_9005 = 100000, max_pt_9005 = 50000
 where compania_9005 = 'WELRATEC' and estacion_9005 in ('EST01', 'EST02');

-- Sequences of the stations: ST tickets, SP payments (base), SD deposits.
insert into reg0005 (compania_0005, secuencia_0005, descr_0005, tipo_0005, tipo_doc_0005, activo_0005, obligatorio_0005, numero_0005)
values ('WELRATEC', 'SD', 'DEPOSITOS', 'A', 'DP', 'A', '', 0);
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019)
select 'WELRATEC', e, s, 0, 'WELRATEC', timestamp '2024-01-01 00:00:00'
  from unnest(array['EST01', 'EST02']) e, unnest(array['ST', 'SP', 'SD']) s;
-- PO: the cash-out of a payment of another station's ticket (group PTO, read by LSecDGrupo).
insert into reg0005 (compania_0005, secuencia_0005, descr_0005, tipo_0005, grupo_0005, tipo_doc_0005, activo_0005, obligatorio_0005, numero_0005)
values ('WELRATEC', 'PO', 'PAGOS DE OTRA ESTACION', 'A', 'PTO', 'PO', 'A', '', 0);
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019)
select 'WELRATEC', e, 'PO', 0, 'WELRATEC', timestamp '2024-01-01 00:00:00' from unnest(array['EST01', 'EST02']) e;

-- The last draw of each group: 100, drawn before today (a ticket is for draw 101).
insert into reg9007k (compania_9007k, grupo_9007k, n_sorteo_9007k, fecha_9007k)
values ('WELRATEC', 'GR1', 100, date_trunc('day', getdate()) - interval '1 day'),
       ('WELRATEC', 'GR2', 100, date_trunc('day', getdate()) - interval '1 day');

-- Ticket limits of number group GC1 (the group a station sends in the sale): 1 to 10000 a ticket,
-- and at most 500 a play of each kind in a ticket.
insert into reg9000xa (compania_9000xa, grupo_c_numero_9000xa, fecha_ini_9000xa, fecha_fin_9000xa, minimo_x_ticket_9000xa, maximo_x_ticket_9000xa)
values ('WELRATEC', 'GC1', timestamp '2024-01-01', timestamp '2099-12-31', 1, 10000);
insert into reg9000w (compania_9000w, grupo_c_numero_9000w, loteria_9000w, fecha_ini_9000w, fecha_fin_9000w,
    jugada_max_qui_9000w, jugada_max_pal_9000w, jugada_max_tri_9000w, jugada_max_td_9000w, jugada_max_p3c_9000w,
    jugada_max_p3d_9000w, jugada_max_p4c_9000w, jugada_max_p4d_9000w, jugada_max_comb_9000w, jugada_max_pd_9000w,
    jugada_max_l04_9000w, jugada_max_l05_9000w, jugada_max_l06_9000w, jugada_max_l07_9000w, jugada_max_l08_9000w,
    jugada_max_s6_9000w, jugada_max_cc_9000w, jugada_max_jp_9000w, jugada_max_q_e_9000w, jugada_max_p_e_9000w,
    jugada_max_pd_e_9000w, jugada_max_t_e_9000w, jugada_max_td_e_9000w, jugada_max_b_e_9000w, jugada_max_s_e_9000w,
    jugada_max_bm_9000w, jugada_max_bc_9000w, jugada_max_bi_9000w)
select 'WELRATEC', 'GC1', l, timestamp '2024-01-01', timestamp '2099-12-31',
       500, 500, 500, 500, 0, 0, 0, 0, 0, 500, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
  from unnest(array['LOT1', 'LOT2']) l;

-- Per station and lottery: at most 20 units of one quiniela number and 50 of one pale or tripleta
-- in a day's draw.
insert into reg9027 (compania_9027, estacion_9027, loteria_9027, cant_max_quini_9027, valor_max_pale_9027, valor_max_tri_9027,
    valor_max_td_9027, valor_max_p3c_9027, valor_max_p3d_9027, valor_max_p4c_9027, valor_max_p4d_9027, valor_max_comb_9027,
    valor_max_pd_9027, valor_max_l04_9027, valor_max_l05_9027, valor_max_l06_9027, valor_max_l07_9027, valor_max_l08_9027,
    valor_max_s6_9027, valor_max_cc_9027, valor_max_jp_9027, valor_max_q_e_9027, valor_max_p_e_9027, valor_max_pd_e_9027,
    valor_max_t_e_9027, valor_max_td_e_9027, valor_max_b_e_9027, valor_max_s_e_9027, valor_max_bm_9027, valor_max_bc_9027,
    valor_max_bi_9027, valor_por_dia_9027)
select 'WELRATEC', e, l, 20, 50, 50, 50, 0, 0, 0, 0, 0, 50, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
  from unnest(array['EST01', 'EST02']) e, unnest(array['LOT1', 'LOT2']) l;

-- Prices and payouts per unit of the bank's prepaid group ('') in each lottery group: quiniela 60 /
-- 8 / 4, pale 1000 (1st-2nd, 1st-3rd) and 100 (2nd-3rd), pale directo 1500, tripleta 20000,
-- tripleta directa 50000.
insert into reg9008c (compania_9008c, grupo_pre_pago_9008c, grupo_9008c, statu_9008c, precio_quini_9008c, paga_quini_1p_9008c,
    paga_quini_2p_9008c, paga_quini_3p_9008c, precio_pale_9008c, paga_pale_12_9008c, paga_pale_13_9008c, paga_pale_23_9008c,
    paga_pale_1n_9008c, precio_pd_9008c, paga_pd_9008c, paga_pd_23_9008c, paga_pd_1n_9008c, precio_tri_9008c, paga_tri_9008c,
    precio_td_9008c, paga_td_9008c)
select 'WELRATEC', '', g, 'A', 1, 60, 8, 4, 1, 1000, 1000, 100, 0, 1, 1500, 1500, 0, 1, 20000, 1, 50000
  from unnest(array['GR1', 'GR2']) g;

-- LConf_PDesc_Cliente: a customer's discount per play on each lottery group (IT: Lee_Conf_Descuento_Cliente),
-- "*" for all the groups. The customer has no column in the table the code's SQL names: it is added here.
alter table reg9201a add column if not exists cliente_9201a varchar;
alter table reg9201a add column if not exists statu_9201a varchar;
create or replace function lconf_pdesc_cliente(p_compania varchar, p_cliente varchar, p_grupo varchar)
returns setof reg9201a language sql stable as $$
  select * from reg9201a
   where compania_9201a = p_compania and cliente_9201a = p_cliente and coalesce(statu_9201a, 'A') = 'A'
     and (p_grupo = '*' or grupo_lot_9201a = p_grupo)
   order by grupo_lot_9201a
$$;

-- LCliente_P compania, cliente: the customer's status and balance (IT sells for a customer out of its balance).
create or replace function lcliente_p(p_compania varchar, p_cliente varchar)
returns setof reg9201 language sql stable as $$
  select * from reg9201 where compania_9201 = p_compania and cliente_9201 = p_cliente
$$;

-- Customers C002 (5% off the quiniela of group GR2) and C003 (no discount), 1000 of balance each, with
-- their ticket sequence (reg17gn sec_tck_local TL); the discount of a sale goes to the station's I9015
-- under the sequence named as the frame's user (U01 at EST01).
insert into reg9201 (compania_9201, cliente_9201, nombre_9201, statu_9201, balance_9201, bal_ante_corte_9201, fecha_ing_9201, fecha_nac_9201)
select 'WELRATEC', c, 'CLIENTE ' || c, 'A', 1000, 0, timestamp '2024-01-01', timestamp '1980-01-01' from unnest(array['C002', 'C003']) c;
insert into reg9019a (compania_9019a, cliente_9019a, secuencia_9019a, numero_9019a)
select 'WELRATEC', c, 'TL', 0 from unnest(array['C002', 'C003']) c;
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019)
values ('WELRATEC', 'EST01', 'U01', 0, 'WELRATEC', timestamp '2024-01-01');
insert into reg9201a (compania_9201a, cliente_9201a, grupo_lot_9201a, statu_9201a, p_desc_quiniela_9201a, p_desc_pale_9201a,
    p_desc_tripleta_9201a, p_desc_td_9201a, p_desc_p3c_9201a, p_desc_p3d_9201a, p_desc_p4c_9201a, p_desc_p4d_9201a,
    p_desc_combinado_9201a, p_desc_pd_9201a, p_desc_l04_9201a, p_desc_l05_9201a, p_desc_l06_9201a, p_desc_l07_9201a,
    p_desc_l08_9201a, p_desc_s6_9201a, p_desc_cc_9201a, p_desc_jp_9201a, p_desc_q_e_9201a, p_desc_p_e_9201a, p_desc_pd_e_9201a,
    p_desc_t_e_9201a, p_desc_td_e_9201a, p_desc_b_e_9201a, p_desc_s_e_9201a, p_desc_bm_9201a, p_desc_bc_9201a, p_desc_bi_9201a)
values ('WELRATEC', 'C002', 'GR2', 'A', 0.05, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
